/*
 * Represents a wounded soldier count trigger condition, with the count held as a long. The static
 * constructor registers exists and wounded_soldier_count at indices 0 and 1, and the
 * IRecordAccessor switches use the same indices.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.WoundedSoldierCount)]
    public class DramaTriggerConditionWoundedSoldierCount : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.WoundedSoldierCount;

        public long WoundedSoldierCount { get; set; }

        public DramaTriggerConditionWoundedSoldierCount()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }

        /// <summary>
        /// No range check is made, so any long, zero included, is stored as passed.
        /// </summary>
        public DramaTriggerConditionWoundedSoldierCount(bool exists, long woundedSoldierCount)
        {
            Exists = exists;
            WoundedSoldierCount = woundedSoldierCount;
        }

        public DramaTriggerConditionWoundedSoldierCount(DramaTriggerConditionWoundedSoldierCount x) : this(x.Exists, x.WoundedSoldierCount)
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is accessed, and
        /// its field indices must stay in step with the Get and Set cases below.
        /// </summary>
        static DramaTriggerConditionWoundedSoldierCount()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(long), "wounded_soldier_count", 1),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionWoundedSoldierCount),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionWoundedSoldierCount), fields, -1622893114, New, 10, null));
        }

        private static DramaTriggerConditionWoundedSoldierCount New() => new DramaTriggerConditionWoundedSoldierCount();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return WoundedSoldierCount;
                default: return null;
            }
        }

        /// <summary>
        /// Index 1 needs a boxed long; a boxed int or a null throws, and other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: WoundedSoldierCount = (long)value; break;
            }
        }
    }
}
