/*
 * Holds an alliance settings row with an id, a maximum support count, an array of reset times, an
 * array of authority entries and a stronghold grade value. The static constructor registers these
 * with TypeRepository at indexes 0 to 4. The three integers are numeric and can be reached through
 * GetNumber and SetNumber at 0, 1 and 4, while the two arrays at 2 and 3 go only through Get and
 * Set. A master repository can be attached through IDependent and is kept in a protected field.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class UniversalAllianceMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Null until SetRepository is called. Because it is protected, a subclass can read or
        /// replace it.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }

        public int MaxSupportCount { get; set; }
        public TimeOfDay[] ResetTimes { get; set; }
        public AllianceAuthorityMaster[] AuthorityMasters { get; set; }
        public int StrongholdGradeForCreation { get; set; }

        public UniversalAllianceMaster()
        {
        }

        public UniversalAllianceMaster(int id, int maxSupportCount, TimeOfDay[] resetTimes, AllianceAuthorityMaster[] authorityMasters, int strongholdGradeForCreation)
        {
            Id = id;
            MaxSupportCount = maxSupportCount;
            ResetTimes = resetTimes;
            AuthorityMasters = authorityMasters;
            StrongholdGradeForCreation = strongholdGradeForCreation;
        }

        static UniversalAllianceMaster()
        {
            // Indexes 2 and 3 are flagged non-numeric, matching the number accessors, which skip
            // them.
            TypeRepository.Register(typeof(UniversalAllianceMaster), new ComplexTypeInfo(
                typeof(UniversalAllianceMaster),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(int), "max_support_count", 1, true),
                    new RecordFieldInfo(typeof(TimeOfDay[]), "reset_times", 2, false),
                    new RecordFieldInfo(typeof(AllianceAuthorityMaster[]), "authority_masters", 3, false),
                    new RecordFieldInfo(typeof(int), "stronghold_grade_for_creation", 4, true),
                },
                756940137,
                () => new UniversalAllianceMaster(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return MaxSupportCount;
                case 2: return ResetTimes;
                // The array reference is returned as held, so elements a caller changes also
                // change this row.
                case 3: return AuthorityMasters;
                case 4: return StrongholdGradeForCreation;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)MaxSupportCount;
                case 4: return (Number)StrongholdGradeForCreation;
                // Index 2, index 3 or anything outside 0 to 4 gives default(Number).
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: MaxSupportCount = (int)value; break;
                case 2: ResetTimes = (TimeOfDay[])value; break;
                // An array of another element type makes the cast throw; null is stored as a null
                // array.
                case 3: AuthorityMasters = (AllianceAuthorityMaster[])value; break;
                case 4: StrongholdGradeForCreation = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: MaxSupportCount = (int)value; break;
                case 4: StrongholdGradeForCreation = (int)value; break;
            }
        }


        Identity IIdentifiable.Id => Id.ToIdentity();

        /// <summary>
        /// Returns whatever SetRepository last stored, or null before the first call.
        /// </summary>
        private MasterRepository MasterRepository => _masters;
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Each call replaces the previous repository, and passing null clears it.
            _masters = repository;
        }
    }
}
