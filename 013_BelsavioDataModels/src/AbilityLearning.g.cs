using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class AbilityLearning
	: IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
	
	{
		/// <summary>ツリーID</summary>
		
		public int TreeId
		{
			get;
			set;
		}
		/// <summary>ノードID</summary>
		
		public int NodeId
		{
			get;
			set;
		}
		/// <summary>取得レベル</summary>
		
		public int Grade
		{
			get;
			set;
		}
		public AbilityLearning() { }

		public AbilityLearning(int treeId, int nodeId, int grade)
		{
			this.TreeId = treeId;
			this.NodeId = nodeId;
			this.Grade = grade;
		}
		static AbilityLearning()
		{
			TypeRepository.Register(typeof(AbilityLearning), new ComplexTypeInfo(typeof(AbilityLearning), new [] {
				new RecordFieldInfo(typeof(int), "tree_id", 0, true),
				new RecordFieldInfo(typeof(int), "node_id", 1, true),
				new RecordFieldInfo(typeof(int), "grade", 2, true)
			}, 857270411, () => new AbilityLearning()));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:			return TreeId;
				case 1:			return NodeId;
				case 2:			return Grade;
				default:		return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:			return (Number)TreeId;
				case 1:			return (Number)NodeId;
				case 2:			return (Number)Grade;
				default:		return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:			TreeId = (int)value; break;
				case 1:			NodeId = (int)value; break;
				case 2:			Grade = (int)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:			TreeId = (int)value; break;
				case 1:			NodeId = (int)value; break;
				case 2:			Grade = (int)value; break;
			}
		}

		Identity IIdentifiable.Id => ToIdentity(TreeId, NodeId);
		public static Identity ToIdentity(int treeId, int nodeId) 
			=> IdentityExtensions.ToIdentity((treeId << 16 & unchecked((int)0b_1111_1111_1111_1111_0000_0000_0000_0000)) | (nodeId & 0b_0000_0000_0000_0000_1111_1111_1111_1111));
	}
}
