/*
 * Describes a research upgrade request as a tree id, a node id and an Instantly flag, exposed
 * through indices 0 to 2 for a generic record layer. The static constructor runs before the type
 * is first used and registers those indices under tree_id, node_id and instantly. It gives New as
 * the factory for empty instances that Set then fills.
 */
using System;
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpgradeResearchRequest : IRecordAccessor
	{
		
		// System.Int32
		public Int32 TreeId { get; set; }
		// System.Int32
		public Int32 NodeId { get; set; }
		// System.Boolean
		public Boolean Instantly { get; set; }
		
		public UpgradeResearchRequest() {}
		public UpgradeResearchRequest(Int32 treeId, Int32 nodeId, Boolean instantly)
		{
			this.TreeId = treeId;
			this.NodeId = nodeId;
			this.Instantly = instantly;
		}
		public UpgradeResearchRequest(UpgradeResearchRequest x) : this(x.TreeId, x.NodeId, x.Instantly) { }
		
		static UpgradeResearchRequest()
		{
			TypeRepository.Register(typeof(UpgradeResearchRequest), new ComplexTypeInfo(typeof(UpgradeResearchRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Int32), "tree_id", 0), new RecordFieldInfo(typeof(Int32), "node_id", 1), new RecordFieldInfo(typeof(Boolean), "instantly", 2) }, 1614389243, New));
		}
		private static UpgradeResearchRequest New()
		{
			return new UpgradeResearchRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.TreeId;
				case 1: return this.NodeId;
				case 2: return this.Instantly;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			// Set only assigns values: nothing checks that the node belongs to the tree, and an
			// index outside 0 to 2 does nothing.
			switch(index)
			{
				case 0: this.TreeId = (Int32)value; break;
				case 1: this.NodeId = (Int32)value; break;
				case 2: this.Instantly = (Boolean)value; break;
			}
		}
	}
}
