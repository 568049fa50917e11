/*
 * Builds one learner's view of an ability tree. It creates a node per master node, applies the
 * learner's recorded grades, then resolves prerequisites and adds the resulting AND nodes to
 * Nodes. It also answers queries: the completed node count, max-grade checks across trees, the
 * layout bounding box and the combined abilities of the nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OcApi;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class AbilityLearningTree
	{
		AbilityLearningRepository _parent;
		AbilityTreeMaster _master;
		IAbilityLearner _learner;

		internal IAbilityLearner Learner
		{
			get { return _learner; }
		}

		public MasterRepository Masters
		{
			get { return Learner.MasterRepository; }
		}

		public int TreeId
		{
			get { return _master.Id; }
		}

		public string Name
		{
			get { return _master.Name; }
		}

		public int ImageId
		{
			get { return _master.ImageId; }
		}


		internal int ResearchSpeedBoostedGain
		{
			get { return _learner.ResearchSpeed(); }
		}

		public INotifyItemChangedItem<ValiantAvailablePoint> AvailablePoint
		{
			get { return _learner.GetAvailablePoint(TreeId); }
		}

		internal AbilityLearningTree(int treeId, IAbilityLearner learner, AbilityLearningRepository parent = null)
		{
			_parent = parent;
			_learner = learner;

			_master = learner.Trees.FirstOrDefault(x => x.Id == treeId);

			var nodes = _master.Nodes.Select(n => new AbilityLearningNode(this, n)).ToArray();

			// The map must exist before UpdateNode runs, because GetNode reads it. ToDictionary
			// throws if two nodes share a NodeId.
			_nodesMap = nodes.ToDictionary(n => n.Info.NodeId);

			foreach (var l in learner.Learnings.Items)
			{
				if (l.TreeId != treeId) continue;
				UpdateNode(l);
			}



			// ToArray drains every Resolve iterator, which is what sets RequiredNodes on each
			// node.
			var andNodes = nodes.SelectMany(n => n.Resolve(nodes)).ToArray();

			Nodes = nodes.Cast<AbilityLearningNodeBase>().Concat(andNodes.Cast<AbilityLearningNodeBase>()).ToArray();
			_originalNodes = nodes;
		}


		internal void UpdateNode(AbilityLearning x)
		{
			// Learnings for node ids that are not in this tree are ignored.
			GetNode(x.NodeId)?.Info.Update(x.Grade);
		}

		public IEnumerable<AbilityLearningNodeBase> Nodes { get; }

		Dictionary<int, AbilityLearningNode> _nodesMap;
		AbilityLearningNode[] _originalNodes;

		public AbilityLearningNode GetNode(int nodeId) => _nodesMap.GetOrDefault(nodeId);

		public int RequiredGrade
		{
			get
			{
				// Takes the lowest RequiredGrade among nodes with no prerequisites, counting a
				// missing value as 0.
				var rootNodes = _originalNodes.Where(n => n.RequiredNodes == null || !n.RequiredNodes.Any());
				var rg = rootNodes.Select(n => n.Master.RequiredGrade ?? 0).Min();
				return rg;
			}
		}

		public int GetCompletedNodeCount()
		{
			// AND nodes are excluded, so only real nodes at max grade are counted.
			var c = Nodes.Where(x => !x.IsAndNode && x.Info != null && x.Info.IsMaxGrade).Count();
			return c;
		}

		public bool IsMaxAbilityGrade(int? treeId, int nodeId)
		{
			var tree = FindTree(treeId);
			var node = tree.Nodes.FirstOrDefault(n => !n.IsAndNode && n.Info.NodeId == nodeId);
			return node != null && node.Info != null && node.Info.IsMaxGrade;
		}

		AbilityLearningTree FindTree(int? treeId)
		{
			// A null id means this tree. Otherwise the sibling comes from the repository, or,
			// without a repository, a new tree is built from the learner.
			var tid = treeId ?? TreeId;
			if (tid == TreeId) return this;
			if (_parent != null) return _parent.Trees.FirstOrDefault(t => t.TreeId == tid);
			return new AbilityLearningTree(treeId.Value, _learner);
		}


		public Rectangle GetBoundingBox()
		{
			// With no nodes, these extremes stay at int.MaxValue and int.MinValue in the returned
			// rectangle.
			var left = int.MaxValue;
			var right = int.MinValue;
			var top = int.MaxValue;
			var bottom = int.MinValue;

			foreach (var node in _originalNodes)
			{
				left = Math.Min(node.Layout.X, left);
				right = Math.Max(node.Layout.X, right);
				top = Math.Min(node.Layout.Y, top);
				bottom = Math.Max(node.Layout.Y, bottom);
			}
			return new Rectangle(left, top, right, bottom);
		}

		public IndexedDictionary GetAbilityDictionary()
		{
			return new IndexedDictionary(GetAbilities());
		}

		/// <summary>
		/// Joins the current-grade abilities of the real nodes only, leaving out AND nodes.
		/// </summary>
		IEnumerable<AbilityIndexedValue> GetAbilities()
		{
			foreach (var kvp in _originalNodes)
			{
				foreach (var ids in kvp.GetAbilities())
				{
					yield return ids;
				}
			}
		}
	}
}
