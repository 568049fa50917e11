/*
 * A record naming an ability-tree node that must be at its maximum grade; IsEnough asks the given
 * tree whether it is. The static constructor registers the field layout with TypeRepository. The
 * IRecordAccessor methods read and write the fields by the same indices: 0 for TreeId and 1 for
 * NodeId.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 能力アップのツリー、ノードの条件
    /// </summary>
    public partial class ConditionAbilityNode : IRecordAccessor
    {
        /// <summary>
        /// TreeId is passed on as it is, including when it is null.
        /// </summary>
        public bool IsEnough(AbilityLearningTree tree)
        {
            return tree.IsMaxAbilityGrade(TreeId, NodeId);
        }

        /// <summary>
        /// 必要なツリーID
        /// </summary>
        public int? TreeId { get; set; }

        /// <summary>
        /// 必要なノードID
        /// </summary>
        public int NodeId { get; set; }
    }

    #region Record definition

    /// <summary>
    /// 必要な能力アップを列挙するレコード
    /// </summary>
    public partial class ConditionAbilityNode
    {
        public ConditionAbilityNode()
        {
        }

        public ConditionAbilityNode(int? treeId, int nodeId)
        {
            TreeId = treeId;
            NodeId = nodeId;
        }

        public ConditionAbilityNode(ConditionAbilityNode x) : this(x.TreeId, x.NodeId) { }

        static ConditionAbilityNode()
        {
            TypeRepository.Register(typeof(ConditionAbilityNode), new ComplexTypeInfo(typeof(ConditionAbilityNode), new[]
            {
                new RecordFieldInfo(typeof(int?), "tree_id", 0),
                new RecordFieldInfo(typeof(int), "node_id", 1),
            }, 391910570, getter: New));
        }
        private static ConditionAbilityNode New()
        {
            return new ConditionAbilityNode();
        }

        /// <summary>
        /// Indexes other than 0 and 1 return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.TreeId;
                case 1: return this.NodeId;
            }
            return null;
        }

        /// <summary>
        /// Unknown indexes are ignored. Index 1 unboxes to int, so a null value throws
        /// NullReferenceException and a value of another type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.TreeId = (int?)value; return;
                case 1: this.NodeId = (int)value; return;
            }
        }
    }

    #endregion
    
}
