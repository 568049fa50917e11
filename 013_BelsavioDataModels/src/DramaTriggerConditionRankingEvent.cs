/*
 * Defines the ranking-event trigger condition, holding a slot id and an event id beside the
 * inherited IsPositive flag. The static constructor registers three fields with TypeRepository at
 * indexes 0 to 2. Both accessor pairs map those indexes onto IsPositive, SlotId and EventId. All
 * three fields have numeric forms, so the object and number paths cover the same indexes.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionRankingEvent : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.RankingEvent;

        public int SlotId { get; set; }

        public int EventId { get; set; }

        public DramaTriggerConditionRankingEvent() {
        }

        /// <summary>
        /// Arguments follow registered field order, slot before event. Both are int, so swapped
        /// arguments still compile.
        /// </summary>
        public DramaTriggerConditionRankingEvent(bool isPositive, int slotId, int eventId) {
            IsPositive = isPositive;
            SlotId = slotId;
            EventId = eventId;
        }

        static DramaTriggerConditionRankingEvent() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionRankingEvent),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionRankingEvent),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(int), "slot_id", 1, true),
                        new RecordFieldInfo(typeof(int), "event_id", 2, true),
                    },
                    -484392165,
                    () => new DramaTriggerConditionRankingEvent(),
                    baseTypeAlign: 14,
                    parentAccessorFactory: null
                )
            );
        }

        /// <summary>
        /// Both ids come back boxed as int. For SlotId 3 and EventId 7, Get(1) yields 3, Get(2)
        /// yields 7 and Get(3) yields null.
        /// </summary>
        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return SlotId;
                case 2: return EventId;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return SlotId;
                case 2: return EventId;
            }
            return default;
        }

        /// <summary>
        /// The ids must be boxed ints. A boxed long or null throws when unboxed.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                case 1: SlotId = (int)value; break;
                case 2: EventId = (int)value; break;
            }
        }

        /// <summary>
        /// Converts through Number's explicit conversion to int, so range handling depends on that
        /// conversion.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
                case 1: SlotId = (int)(Number)value; break;
                case 2: EventId = (int)(Number)value; break;
            }
        }
    }
}
