/*
 * Models a research-upgrade quest-completion condition made of three ints: a tree id, a node id
 * and a grade. The static constructor registers these as fields 0, 1 and 2 with TypeRepository,
 * along with a no-argument factory. Generic code then reaches each field through the Get/Set and
 * GetNumber/SetNumber switches. The class also implements IDependent<MasterRepository>, so a
 * repository can be injected after construction through SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionUpgradeResearch : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// One fixed enum member for the whole class.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.UpgradeResearch;

        /// <summary>ability_tree_master_idプロパティ</summary>
        public int AbilityTreeMasterId { get; set; }

        /// <summary>ability_node_master_idプロパティ</summary>
        public int AbilityNodeMasterId { get; set; }

        /// <summary>gradeプロパティ</summary>
        public int Grade { get; set; }

        /// <summary>
        /// The registered factory builds instances through this constructor, with all three ints at
        /// 0.
        /// </summary>
        public QuestCompletionUpgradeResearch()
        {
        }
        /// <summary>
        /// The arguments are assigned in field-index order: tree, node, grade.
        /// </summary>
        public QuestCompletionUpgradeResearch(int abilityTreeMasterId, int abilityNodeMasterId, int grade)
        {
            this.AbilityTreeMasterId = abilityTreeMasterId;
            this.AbilityNodeMasterId = abilityNodeMasterId;
            this.Grade = grade;
        }

        /// <summary>
        /// Runs once, before first use. Indexes 0, 1 and 2 here must stay aligned with the cases in
        /// every accessor switch; reordering only one side would swap the values seen by
        /// index-based callers.
        /// </summary>
        static QuestCompletionUpgradeResearch()
        {
            TypeRepository.Register(typeof(QuestCompletionUpgradeResearch), new MergedChildTypeInfo(typeof(QuestCompletionUpgradeResearch), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "ability_tree_master_id", 0, true), // AbilityTreeMasterId
                new RecordFieldInfo(typeof(int), "ability_node_master_id", 1, true), // AbilityNodeMasterId
                new RecordFieldInfo(typeof(int), "grade", 2, true), // Grade
            }, -630121656, () => new QuestCompletionUpgradeResearch(), 3, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.AbilityTreeMasterId;
            case 1: return this.AbilityNodeMasterId;
            case 2: return this.Grade;
            // Example: Get(1) returns AbilityNodeMasterId boxed as an int, while Get(3) returns
            // null.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.AbilityTreeMasterId;
            case 1: return this.AbilityNodeMasterId;
            case 2: return this.Grade;
            // An index outside 0 to 2 yields the default Number.
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // Each case expects exactly a boxed int; any other boxed type or a null throws.
            case 0: this.AbilityTreeMasterId = (int)value; break;
            case 1: this.AbilityNodeMasterId = (int)value; break;
            case 2: this.Grade = (int)value; break;
            // Writes to unmapped indexes are dropped without error.
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: this.AbilityTreeMasterId = (int)value; break;
            case 1: this.AbilityNodeMasterId = (int)value; break;
            case 2: this.Grade = (int)value; break;
            // Unknown indexes leave all three fields untouched.
            default: break;
            }
        }

        #endregion

        /// <summary>
        /// Explicit implementation, so it can be called only through the
        /// IDependent&lt;MasterRepository&gt; interface. It stores the given repository in _masters
        /// and replaces any earlier one.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
