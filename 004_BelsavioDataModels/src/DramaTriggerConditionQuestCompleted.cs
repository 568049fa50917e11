/*
 * Represents the QuestCompleted trigger condition, which has no payload beyond the inherited
 * Exists flag. The static constructor registers one field, exists at index 0, and the
 * IRecordAccessor members handle that index alone.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.QuestCompleted)]
    public class DramaTriggerConditionQuestCompleted : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.QuestCompleted;

        public DramaTriggerConditionQuestCompleted()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionQuestCompleted(bool exists)
        {
            Exists = exists;
        }

        /// <summary>
        /// Copies only Exists, the single value this class holds.
        /// </summary>
        public DramaTriggerConditionQuestCompleted(DramaTriggerConditionQuestCompleted x) : this(x.Exists)
        {
        }

        static DramaTriggerConditionQuestCompleted()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
            };
            // The registration pairs the type with its field list and with New, the factory used
            // to make empty instances.
            TypeRepository.Register(typeof(DramaTriggerConditionQuestCompleted),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionQuestCompleted), fields, -328530708, New, 4, null));
        }

        private static DramaTriggerConditionQuestCompleted New() => new DramaTriggerConditionQuestCompleted();

        /// <summary>
        /// Only index 0 returns a value; every other index gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
            }
        }
    }
}
