/*
 * Models a soldier count trigger condition whose count is a 64-bit long. The static constructor
 * registers exists and soldier_count at indices 0 and 1, matching the Get and Set switches, and
 * New supplies the empty instance that the record layer fills.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.SoldierCount)]
    public class DramaTriggerConditionSoldierCount : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.SoldierCount;

        /// <summary>
        /// A long, so Set at index 1 needs a boxed long; a boxed int there throws because unboxing
        /// requires the exact type.
        /// </summary>
        public long SoldierCount { get; set; }

        public DramaTriggerConditionSoldierCount()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }

        public DramaTriggerConditionSoldierCount(bool exists, long soldierCount)
        {
            Exists = exists;
            SoldierCount = soldierCount;
        }

        /// <summary>
        /// Both values are copied, leaving no shared state with x.
        /// </summary>
        public DramaTriggerConditionSoldierCount(DramaTriggerConditionSoldierCount x) : this(x.Exists, x.SoldierCount)
        {
        }

        static DramaTriggerConditionSoldierCount()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(long), "soldier_count", 1),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionSoldierCount),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionSoldierCount), fields, -1737886517, New, 9, null));
        }

        private static DramaTriggerConditionSoldierCount New() => new DramaTriggerConditionSoldierCount();

        /// <summary>
        /// Index 1 returns the count boxed as long; unknown indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return SoldierCount;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: SoldierCount = (long)value; break;
            }
        }
    }
}
