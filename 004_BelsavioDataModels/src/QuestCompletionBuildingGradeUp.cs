/*
 * Defines the completion condition for building grade-ups, with BuildingMasterId, Count and Grade
 * registered with TypeRepository at indices 0 to 2 and accessed through IRecordAccessor by those
 * indices. QuestCompletion.New also returns this type for any discriminator it has no case for, so
 * an instance may have come from an unrecognised value.
 */
using GeneratedCommon.Dependency;


namespace Belsavio.DataModels
{
    public class QuestCompletionBuildingGradeUp: QuestCompletion, GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// Always reports BuildingGradeUp, even when the object came from the factory's fallback
        /// for another value.
        /// </summary>
        public override QuestCompletionType Discriminator { get { return QuestCompletionType.BuildingGradeUp; } }

        /// <summary>
        /// Holds a master id; this class does no lookup in the master repository.
        /// </summary>
        public int BuildingMasterId { get; set; }
        /// <summary>
        /// 採用する建物の数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// グレード値。1なら「建物を1回グレードアップするとクリア」となる
        /// </summary>
        public int Grade { get; set; }

        public QuestCompletionBuildingGradeUp()
        {
        }
        /// <summary>
        /// Parameters follow registration order: master id, count, grade.
        /// </summary>
        public QuestCompletionBuildingGradeUp(int buildingMasterId, int count, int grade)
        {
            this.BuildingMasterId = buildingMasterId;
            this.Count = count;
            this.Grade = grade;
        }
        /// <summary>
        /// Copies the three ints; repository references are not carried over.
        /// </summary>
        public QuestCompletionBuildingGradeUp(QuestCompletionBuildingGradeUp x): this(x.BuildingMasterId, x.Count, x.Grade)
        {
        }
        static QuestCompletionBuildingGradeUp()
        {
            // Runs once on first use of the type, and the three indices here are the ones the
            // switches below use.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(QuestCompletionBuildingGradeUp), 
              new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(QuestCompletionBuildingGradeUp), 
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "building_master_id", 0), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "count", 1), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "grade", 2)}, 
                  233433939, 
                  New, 
                  1, 
                  null));
        }
        private static QuestCompletionBuildingGradeUp New() => new QuestCompletionBuildingGradeUp();
#region Accessor
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return BuildingMasterId;
                case 1:
                    return Count;
                case 2:
                    return Grade;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Each value must be a boxed int: null throws on unboxing, and an index above 2 changes
        /// nothing.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    BuildingMasterId = (int)value;
                    break;
                case 1:
                    Count = (int)value;
                    break;
                case 2:
                    Grade = (int)value;
                    break;
            }
        }
#endregion // Accessor
    }
}
