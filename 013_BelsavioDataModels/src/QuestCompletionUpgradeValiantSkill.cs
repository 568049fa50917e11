/*
 * Models a valiant-skill upgrade quest-completion condition holding three ints: a tree id, a node
 * id and a grade. Its static constructor registers them with TypeRepository as fields 0, 1 and 2,
 * together with a parameterless factory. Generic record code reads and writes them by index
 * through the Get/Set and GetNumber/SetNumber switches. Through IDependent<MasterRepository>, a
 * repository can be attached after construction. The field layout is the same as the research
 * variant's, so only the enum member returned by Discriminator tells the two apart.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionUpgradeValiantSkill : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// This member is what sets this type apart from the research variant, which has the same
        /// three fields.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.UpgradeValiantSkill;

        /// <summary>ability_tree_master_idプロパティ</summary>
        public int AbilityTreeMasterId { get; set; }

        /// <summary>ability_node_master_idプロパティ</summary>
        public int AbilityNodeMasterId { get; set; }

        /// <summary>gradeプロパティ</summary>
        public int Grade { get; set; }

        /// <summary>
        /// Required by the registered factory; all three fields start at 0.
        /// </summary>
        public QuestCompletionUpgradeValiantSkill()
        {
        }
        /// <summary>
        /// Parameters follow field-index order, which is tree, node, then grade.
        /// </summary>
        public QuestCompletionUpgradeValiantSkill(int abilityTreeMasterId, int abilityNodeMasterId, int grade)
        {
            this.AbilityTreeMasterId = abilityTreeMasterId;
            this.AbilityNodeMasterId = abilityNodeMasterId;
            this.Grade = grade;
        }

        /// <summary>
        /// Runs once, on first use of the type. Keep each index here matched to the same case
        /// number in all four switches below.
        /// </summary>
        static QuestCompletionUpgradeValiantSkill()
        {
            TypeRepository.Register(typeof(QuestCompletionUpgradeValiantSkill), new MergedChildTypeInfo(typeof(QuestCompletionUpgradeValiantSkill), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "ability_tree_master_id", 0, true), // AbilityTreeMasterId
                new RecordFieldInfo(typeof(int), "ability_node_master_id", 1, true), // AbilityNodeMasterId
                new RecordFieldInfo(typeof(int), "grade", 2, true), // Grade
            }, -1652129169, () => new QuestCompletionUpgradeValiantSkill(), 12, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.AbilityTreeMasterId;
            case 1: return this.AbilityNodeMasterId;
            case 2: return this.Grade;
            // Example: Get(2) returns Grade boxed as an int, while Get(-1) returns null.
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
            // Indexes outside 0 to 2 give the default Number.
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // The object must be a boxed int; unboxing a long or a null throws.
            case 0: this.AbilityTreeMasterId = (int)value; break;
            case 1: this.AbilityNodeMasterId = (int)value; break;
            case 2: this.Grade = (int)value; break;
            // Unmapped indexes are silently skipped.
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
            // No change is made for unknown indexes.
            default: break;
            }
        }

        #endregion

        /// <summary>
        /// Reachable only through the interface, because it is implemented explicitly. It
        /// overwrites _masters with the given repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
