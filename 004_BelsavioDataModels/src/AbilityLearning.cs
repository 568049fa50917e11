/*
 * Records the grade learned for one node of an ability tree, exposed by index as tree_id, node_id
 * and grade. Its identity is not stored but packed from TreeId and NodeId, so records that differ
 * only in grade share one identity.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class AbilityLearning : IRecordAccessor, IIdentifiable {
        public int TreeId { get; set; }
        public int NodeId { get; set; }
        public int Grade { get; set; }

        public AbilityLearning() {
        }

        public AbilityLearning(int treeId, int nodeId, int grade) {
            TreeId = treeId;
            NodeId = nodeId;
            Grade = grade;
        }

        public AbilityLearning(AbilityLearning x) : this(x.TreeId, x.NodeId, x.Grade) {
        }

        static AbilityLearning() {
            TypeRepository.Register(typeof(AbilityLearning), new ComplexTypeInfo(typeof(AbilityLearning), new[] {
                new RecordFieldInfo(typeof(int), "tree_id", 0),
                new RecordFieldInfo(typeof(int), "node_id", 1),
                new RecordFieldInfo(typeof(int), "grade", 2),
            }, 2011744250, New, null));
        }

        private static AbilityLearning New() => new AbilityLearning();

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return TreeId;
                case 1: return NodeId;
                case 2: return Grade;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: TreeId = (int)value; break;
                case 1: NodeId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)ToIdentity(TreeId,NodeId);

        /// <summary>
        /// Puts the tree id in the upper 16 bits and the node id in the lower 16: tree 3, node 5
        /// gives 3 * 65536 + 5 = 196613. Node ids keep only their low 16 bits, so 65541 packs like
        /// 5, and tree ids from 32768 up spill into the sign bit.
        /// </summary>
        public static int ToIdentity(int treeId, int nodeId) => (treeId << 16 & ~0xffff) | nodeId & 0xffff;
    }
}
