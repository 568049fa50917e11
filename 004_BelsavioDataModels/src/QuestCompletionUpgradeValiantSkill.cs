/*
 * Describes an UpgradeValiantSkill quest completion with the same three integers as the research
 * completion: ability tree master id, ability node master id and grade. They are registered at
 * indices 0, 1 and 2, and the Get and Set switches have to keep that mapping. Apart from its name,
 * it differs only in its Discriminator and registration arguments, and it holds no repository.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionUpgradeValiantSkill : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.UpgradeValiantSkill;
        public int AbilityTreeMasterId { get; set; }
        public int AbilityNodeMasterId { get; set; }
        public int Grade { get; set; }
        public QuestCompletionUpgradeValiantSkill() { }
        /// <summary>
        /// Stores the three values without validation.
        /// </summary>
        public QuestCompletionUpgradeValiantSkill(int abilityTreeMasterId, int abilityNodeMasterId, int grade) {
            AbilityTreeMasterId = abilityTreeMasterId;
            AbilityNodeMasterId = abilityNodeMasterId;
            Grade = grade;
        }
        /// <summary>
        /// Copies through the three-argument constructor, so the two stay in step when a field is
        /// added.
        /// </summary>
        public QuestCompletionUpgradeValiantSkill(QuestCompletionUpgradeValiantSkill x)
            : this(x.AbilityTreeMasterId, x.AbilityNodeMasterId, x.Grade) {
        }
        static QuestCompletionUpgradeValiantSkill() {
            TypeRepository.Register(typeof(QuestCompletionUpgradeValiantSkill), new MergedChildTypeInfo(typeof(QuestCompletionUpgradeValiantSkill), new[] {
                new RecordFieldInfo(typeof(int), "ability_tree_master_id", 0),
                new RecordFieldInfo(typeof(int), "ability_node_master_id", 1),
                new RecordFieldInfo(typeof(int), "grade", 2)
            }, 1448574469, new System.Func<object>(New), 12));
        }
        private static QuestCompletionUpgradeValiantSkill New() => new QuestCompletionUpgradeValiantSkill();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Index 0 is the tree id, 1 the node id and 2 the grade; anything else returns
                // null.
                case 0: return AbilityTreeMasterId;
                case 1: return AbilityNodeMasterId;
                case 2: return Grade;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // Out-of-range indices leave the object unchanged; a null for indices 0 to 2
                // throws on unboxing.
                case 0: AbilityTreeMasterId = (int)value; break;
                case 1: AbilityNodeMasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }
    }
}
