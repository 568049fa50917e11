/*
 * Describes an UpgradeHero quest completion that holds one Level value. The level is registered as
 * level at index 0 with TypeRepository, along with a factory. Record code can therefore create a
 * blank instance and then set the level by index through IRecordAccessor.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionUpgradeHero : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.UpgradeHero;
        public int Level { get; set; }
        public QuestCompletionUpgradeHero() { }
        public QuestCompletionUpgradeHero(int level) {
            Level = level;
        }
        public QuestCompletionUpgradeHero(QuestCompletionUpgradeHero x)
            : this(x.Level) {
        }
        static QuestCompletionUpgradeHero() {
            TypeRepository.Register(typeof(QuestCompletionUpgradeHero), new MergedChildTypeInfo(typeof(QuestCompletionUpgradeHero), new[] {
                new RecordFieldInfo(typeof(int), "level", 0)
            }, -1330170739, new System.Func<object>(New), 4));
        }
        private static QuestCompletionUpgradeHero New() => new QuestCompletionUpgradeHero();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Level is a plain int, so a null result can only mean the index wasn't 0.
                case 0: return Level;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // Index 0 needs a boxed int; other indices are ignored.
                case 0: Level = (int)value; break;
            }
        }
    }
}
