/*
 * Describes an UpgradeResearch quest completion made of an ability tree master id, an ability node
 * master id and a grade. The static constructor registers them at indices 0, 1 and 2 in that
 * order, and IRecordAccessor has to use the same numbering. The ids stay plain integers, because
 * this class takes no repository and looks up no masters.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionUpgradeResearch : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.UpgradeResearch;
        public int AbilityTreeMasterId { get; set; }
        public int AbilityNodeMasterId { get; set; }
        public int Grade { get; set; }
        public QuestCompletionUpgradeResearch() { }
        /// <summary>
        /// Stores the arguments as given; nothing here checks that the node belongs to the tree.
        /// </summary>
        public QuestCompletionUpgradeResearch(int abilityTreeMasterId, int abilityNodeMasterId, int grade) {
            AbilityTreeMasterId = abilityTreeMasterId;
            AbilityNodeMasterId = abilityNodeMasterId;
            Grade = grade;
        }
        /// <summary>
        /// Chains to the three-argument constructor, so any new field has to be added to both.
        /// </summary>
        public QuestCompletionUpgradeResearch(QuestCompletionUpgradeResearch x)
            : this(x.AbilityTreeMasterId, x.AbilityNodeMasterId, x.Grade) {
        }
        static QuestCompletionUpgradeResearch() {
            TypeRepository.Register(typeof(QuestCompletionUpgradeResearch), new MergedChildTypeInfo(typeof(QuestCompletionUpgradeResearch), new[] {
                new RecordFieldInfo(typeof(int), "ability_tree_master_id", 0),
                new RecordFieldInfo(typeof(int), "ability_node_master_id", 1),
                new RecordFieldInfo(typeof(int), "grade", 2)
            }, -2117779481, new System.Func<object>(New), 3));
        }
        private static QuestCompletionUpgradeResearch New() => new QuestCompletionUpgradeResearch();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Indices follow the registered order, so index 2 returns Grade and any index past
                // 2 returns null.
                case 0: return AbilityTreeMasterId;
                case 1: return AbilityNodeMasterId;
                case 2: return Grade;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // Each field is a plain int, so a null value for indices 0 to 2 throws on
                // unboxing.
                case 0: AbilityTreeMasterId = (int)value; break;
                case 1: AbilityNodeMasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }
    }
}
