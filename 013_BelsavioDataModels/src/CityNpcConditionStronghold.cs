/*
 * Checks the grade of the stronghold building, found by the id in
 * MasterRepository.StrongholdMasterId, against a MinGrade and MaxGrade range. The minimum always
 * applies. The maximum is skipped when isRead is explicitly false. Both bounds are stored as int
 * fields registered at indexes 0 and 1.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class CityNpcConditionStronghold : CityNpcCondition, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Example with MinGrade 3 and MaxGrade 5: grade 2 gives false, and grade 4 gives true.
        /// Grade 6 gives false when isRead is null or true, but true when isRead is false.
        /// </summary>
        public override bool IsEnough(SyncRepository repository, bool? isRead)
        {
            // A missing building counts as grade 0, so any MinGrade above 0 fails before a
            // stronghold exists.
            var grade = repository.BuildingRepository.GetBuilding(MasterRepository.StrongholdMasterId)?.Grade ?? 0;
            if (MinGrade > grade) return false;
            // Only an explicit false lifts the upper bound, while a null isRead still applies
            // MaxGrade.
            if (isRead.HasValue && !isRead.Value) return true;
            return MaxGrade >= grade;
        }

        public override CityNpcConditionType Discriminator => CityNpcConditionType.Stronghold;
        
        public int MinGrade { get; set; }
        
        public int MaxGrade { get; set; }
        
        public CityNpcConditionStronghold()
        {}

        public CityNpcConditionStronghold(int minGrade, int maxGrade)
        {
            MinGrade = minGrade;
            MaxGrade = maxGrade;
        }

        static CityNpcConditionStronghold()
        {
            TypeRepository.Register(typeof(CityNpcConditionStronghold),
                new MergedChildTypeInfo(
                    typeof(CityNpcConditionStronghold),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "min_grade", 0),
                        new RecordFieldInfo(typeof(int), "max_grade", 1),
                    },
                    1373356739ul, () => new CityNpcConditionStronghold(), optionalFieldStartIndex: 1));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MinGrade;
                case 1: return MaxGrade;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return MinGrade;
                case 1: return MaxGrade;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MinGrade = (int)value; break;
                case 1: MaxGrade = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: MinGrade = (int)value; break;
                case 1: MaxGrade = (int)value; break;
            }
        }
    }
}
