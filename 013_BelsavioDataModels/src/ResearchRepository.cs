/*
 * Answers questions about academy research using the parent SyncRepository. Node definitions come
 * from its masters, and the learned grade comes from its research items.
 */
namespace Belsavio.DataModels
{
	/// <summary>
	/// 研究(学院のアビリティ)の習得状況を調べます。
	/// </summary>
	public class ResearchRepository
	{
		private readonly SyncRepository _parent;

		public ResearchRepository(SyncRepository parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// 学院のアビリティのノード。無ければnull。
		/// </summary>
		public AbilityNodeMaster GetNodeMaster(int treeId, int nodeId) => _parent.Masters.GetAcademyAbility()?.GetNode(treeId, nodeId);

		/// <summary>
		/// 研究が最大グレードまで習得済みか
		/// </summary>
		public bool IsMaxGrade(int treeId, int nodeId)
		{
			// The item is looked up by the identity that AbilityLearning.ToIdentity builds from
			// the tree and node ids.
			var research = _parent.Researches.GetItem(AbilityLearning.ToIdentity(treeId, nodeId));
			var node = GetNodeMaster(treeId, nodeId);
			// False when the research has never been learned or the node has no master, so a
			// missing entry counts as not at max grade.
			return research != null && node != null && node.IsMaxGrade(research.Grade);
		}
	}
}
