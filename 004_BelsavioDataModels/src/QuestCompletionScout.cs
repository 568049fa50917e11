/*
 * Describes a Scout quest completion that holds one count, UniqueUserCount. It registers that
 * field as unique_user_count at index 0 together with a factory. IRecordAccessor maps index 0 to
 * the property in both directions.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionScout : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.Scout;
        public int UniqueUserCount { get; set; }
        public QuestCompletionScout() { }
        public QuestCompletionScout(int uniqueUserCount) {
            UniqueUserCount = uniqueUserCount;
        }
        public QuestCompletionScout(QuestCompletionScout x)
            : this(x.UniqueUserCount) {
        }
        static QuestCompletionScout() {
            TypeRepository.Register(typeof(QuestCompletionScout), new MergedChildTypeInfo(typeof(QuestCompletionScout), new[] {
                new RecordFieldInfo(typeof(int), "unique_user_count", 0)
            }, -85072989, new System.Func<object>(New), 9));
        }
        private static QuestCompletionScout New() => new QuestCompletionScout();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Returns the count boxed for index 0, and null for any other index.
                case 0: return UniqueUserCount;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // A null value for index 0 throws on unboxing; other indices change nothing.
                case 0: UniqueUserCount = (int)value; break;
            }
        }
    }
}
