/*
 * Defines the quest-completed trigger condition, which carries only the inherited IsPositive flag.
 * The static constructor registers that single field with TypeRepository under the name "exists".
 * Both accessor pairs respond to index 0 alone.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionQuestCompleted : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.QuestCompleted;

        /// <summary> For serializer </summary>
        public DramaTriggerConditionQuestCompleted() {
        }

        public DramaTriggerConditionQuestCompleted(bool isPositive) {
            IsPositive = isPositive;
        }

        /// <summary>
        /// The factory lambda creates instances with the parameterless constructor, which sets no
        /// fields.
        /// </summary>
        static DramaTriggerConditionQuestCompleted() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionQuestCompleted),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionQuestCompleted),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                    },
                    1741288374,
                    () => new DramaTriggerConditionQuestCompleted(),
                    baseTypeAlign: 4,
                    parentAccessorFactory: null
                )
            );
        }

        /// <summary>
        /// Any index other than 0 returns null.
        /// </summary>
        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return null;
        }

        /// <summary>
        /// IsPositive converts through Number's conversion from bool. Other indexes give
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return default;
        }

        /// <summary>
        /// Index 0 needs a boxed bool, and null throws when unboxed. Other indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
            }
        }
    }
}
