/*
 * Lazily yields one holder per node in the given tree; an AbilityLearningAndNode is looked up by
 * its owner's node id and projected to that node's first required node, while any other node
 * projects to itself.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;
using System.Collections;

namespace Belsavio.DataModels
{
	public static class AbilityLearningRepositoryExtensions
	{
		public static IEnumerable<InventoryItemHolder<AbilityLearningNodeBase>> GetNodes(this InventoryItemHolder<AbilityLearningRepository> repository, int treeId)
		{
			foreach(var i in repository.Item.GetTree(treeId).Nodes)
			{
				var isAndNode = i as AbilityLearningAndNode != null;
				var nodeId = (isAndNode ? ((AbilityLearningAndNode)i).Owner : i).Info.NodeId;
				yield return repository.Select(r => isAndNode ? r.GetNode(treeId, nodeId).RequiredNodes.First() : r.GetNode(treeId, nodeId));
			}
		}
	}
}
