/*
 * Describes a Power quest completion that holds one long value. The field is registered as power
 * at index 0 with TypeRepository, and IRecordAccessor exposes it by that index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionPower : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.Power;
        public long Power { get; set; }
        public QuestCompletionPower() { }
        public QuestCompletionPower(long power) {
            Power = power;
        }
        public QuestCompletionPower(QuestCompletionPower x)
            : this(x.Power) {
        }
        static QuestCompletionPower() {
            TypeRepository.Register(typeof(QuestCompletionPower), new MergedChildTypeInfo(typeof(QuestCompletionPower), new[] {
                new RecordFieldInfo(typeof(long), "power", 0)
            }, 87480314, new System.Func<object>(New), 17));
        }
        private static QuestCompletionPower New() => new QuestCompletionPower();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Returns Power boxed as a long for index 0, and null for any other index.
                case 0: return Power;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // The cast unboxes only a long, so a boxed int passed for index 0 throws
                // InvalidCastException instead of widening.
                case 0: Power = (long)value; break;
            }
        }
    }
}
