/*
 * Describes a ranking event trigger condition identified by a slot id and an event id, both plain
 * integers. The static constructor registers exists, slot_id and event_id at indices 0, 1 and 2,
 * and Get and Set use the same numbering, so the order of this list and the switch cases must
 * change together.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.RankingEvent)]
    public class DramaTriggerConditionRankingEvent : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.RankingEvent;

        public int SlotId { get; set; }

        public int EventId { get; set; }

        public DramaTriggerConditionRankingEvent()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }

        /// <summary>
        /// The arguments map one to one onto the properties with no checks, so zero or negative ids
        /// are stored as given.
        /// </summary>
        public DramaTriggerConditionRankingEvent(bool exists, int slotId, int eventId)
        {
            Exists = exists;
            SlotId = slotId;
            EventId = eventId;
        }

        /// <summary>
        /// Copies all three values into a condition independent of x.
        /// </summary>
        public DramaTriggerConditionRankingEvent(DramaTriggerConditionRankingEvent x) : this(x.Exists, x.SlotId, x.EventId)
        {
        }

        static DramaTriggerConditionRankingEvent()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(int), "slot_id", 1),
                new RecordFieldInfo(typeof(int), "event_id", 2),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionRankingEvent),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionRankingEvent), fields, 935288463, New, 14, null));
        }

        private static DramaTriggerConditionRankingEvent New() => new DramaTriggerConditionRankingEvent();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return SlotId;
                case 2: return EventId;
                default: return null;
            }
        }

        /// <summary>
        /// Both id cases unbox an int, so a boxed long or a null throws; unknown indices do
        /// nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: SlotId = (int)value; break;
                case 2: EventId = (int)value; break;
            }
        }
    }
}
