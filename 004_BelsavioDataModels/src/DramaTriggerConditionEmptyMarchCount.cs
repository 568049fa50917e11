/*
 * Holds one drama trigger condition whose payload is an empty march count, tagged with the
 * EmptyMarchCount discriminator. The static constructor registers a two-field layout with
 * TypeRepository, and IRecordAccessor reads and writes those same fields by index, so index 0 is
 * Exists and index 1 is EmptyMarchCount. A record layer can build an empty instance through New
 * and then fill it with Set.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.EmptyMarchCount)]
    public class DramaTriggerConditionEmptyMarchCount : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.EmptyMarchCount;

        public int EmptyMarchCount { get; set; }

        public DramaTriggerConditionEmptyMarchCount()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionEmptyMarchCount(bool exists, int emptyMarchCount)
        {
            Exists = exists;
            EmptyMarchCount = emptyMarchCount;
        }

        /// <summary>
        /// Copies both values; since they are a bool and an int, the copy shares no state with x.
        /// </summary>
        public DramaTriggerConditionEmptyMarchCount(DramaTriggerConditionEmptyMarchCount x) : this(x.Exists, x.EmptyMarchCount)
        {
        }

        static DramaTriggerConditionEmptyMarchCount()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(int), "empty_march_count", 1),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionEmptyMarchCount),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionEmptyMarchCount), fields, -2019027257, New, 8, null));
        }

        private static DramaTriggerConditionEmptyMarchCount New() => new DramaTriggerConditionEmptyMarchCount();

        /// <summary>
        /// Index 2 or any other unlisted index yields null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return EmptyMarchCount;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: EmptyMarchCount = (int)value; break;
            }
        }
    }
}
