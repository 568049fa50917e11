/*
 * Marks an Enhancer quest completion that has no fields of its own, only its Discriminator. It
 * registers an empty field list and a factory with TypeRepository, so its IRecordAccessor methods
 * have nothing to map.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionEnhancer : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.Enhancer;
        public QuestCompletionEnhancer() { }
        /// <summary>
        /// Takes x only to match the copy-constructor shape of the other completions; there is
        /// nothing to copy.
        /// </summary>
        public QuestCompletionEnhancer(QuestCompletionEnhancer x)
            : this() {
        }
        static QuestCompletionEnhancer() {
            TypeRepository.Register(typeof(QuestCompletionEnhancer), new MergedChildTypeInfo(typeof(QuestCompletionEnhancer), new RecordFieldInfo[] {
            }, 644166346, new System.Func<object>(New), 6));
        }
        private static QuestCompletionEnhancer New() => new QuestCompletionEnhancer();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Every index falls through to default and returns null.
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            // The switch has no cases, so any index and value are ignored.
            switch (index) {
            }
        }
    }
}
