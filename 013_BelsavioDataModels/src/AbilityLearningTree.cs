/*
 * Builds a live tree from a tree master and a learner. It creates one node per master node,
 * applies the learner's learnings for this tree, and then resolves the extra and-nodes. It exposes
 * the world-age check, the minimum grade needed at the roots, completion counts, a layout bounding
 * box and a merged ability dictionary. The extension methods read the learner's ability
 * repositories, and they cast the learner to the valiant or research interfaces. They return null
 * or 0 when the learner is not of that kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public class AbilityLearningTree {
		AbilityLearningRepository _parent;
		AbilityTreeMaster _master;
		IAbilityLearner _learner;
		Dictionary<int, AbilityLearningNode> _nodesMap;
		AbilityLearningNode[] _originalNodes;
		Rectangle? _boundingBox;

		internal IAbilityLearner Learner => _learner;
		public MasterRepository Masters => Learner.MasterRepository;
		public int TreeId => _master.Id;
		public string Name => _master.Name;
		public int ImageId => _master.ImageId;
		public WorldAgeMaster RequiredWorldAgeMaster {
			get {
				return Masters.GetWorldAge(_master.RequiredWorldAgeMasterId);
			}
		}
		/// <summary>
		/// Lack only when a world age is required and the current one is absent or has a lower
		/// id; a missing current world age therefore counts as not enough.
		/// </summary>
		public RequirementSufficiency IsWorldAgeSufficient => RequiredWorldAgeMaster != null && !(Learner.GetRequiredRepository()?.CurrentWorldAgeMaster?.Id >= RequiredWorldAgeMaster?.Id)
			? RequirementSufficiency.Lack
			: RequirementSufficiency.Enough;

		internal int ResearchSpeedBoostedGain => _learner.ResearchSpeed();		// 研究速度
		public INotifyItemChangedItem<ValiantAvailablePoint> AvailablePoint => _learner.GetAvailablePoint(TreeId);

		/// <summary>
		/// The order matters here. The node map must exist before UpdateNode can look nodes up, and
		/// grades are applied before Resolve creates and-nodes from the original nodes. Nodes lists
		/// the original nodes first and the and-nodes after them.
		/// </summary>
		internal AbilityLearningTree(int treeId, IAbilityLearner learner, AbilityLearningRepository parent = null) {
			_parent = parent;
			_learner = learner;
			_master = learner.Trees.FirstOrDefault(x => x.Id == treeId);
			var nodes = _master.Nodes.Select(n => new AbilityLearningNode(this, n)).ToArray();
			_nodesMap = nodes.ToDictionary(n => n.Info.NodeId);
			foreach (var a in learner.Learnings.Items) {
				if (a.TreeId != treeId) continue;
				UpdateNode(a);
			}
			var andNodes = nodes.SelectMany(n => n.Resolve(nodes)).ToArray();
			Nodes = nodes.Cast<AbilityLearningNodeBase>().Concat(andNodes.Cast<AbilityLearningNodeBase>()).ToArray();
			_originalNodes = nodes;
		}

		/// <summary>
		/// A learning whose node id is not in this tree's map is ignored.
		/// </summary>
		internal void UpdateNode(AbilityLearning x) {
			GetNode(x.NodeId)?.Info.Update(x.Grade);
		}

		public IEnumerable<AbilityLearningNodeBase> Nodes { get; }

		public AbilityLearningNode GetNode(int nodeId) => _nodesMap.GetValueOrDefault(nodeId);

		public int RequiredGrade {
			get {
				var roots = _originalNodes.Where(n => n.RequiredNodes == null || !n.RequiredNodes.Any());
				// Roots are original nodes with no required nodes, and a root with no
				// RequiredGrade counts as 0. Example: roots needing 3 and null give 0.
				return roots.Select(n => n.Master.RequiredGrade ?? 0).Min();
			}
		}

		/// <summary>
		/// And-nodes are excluded, so only real master nodes that reached max grade are counted.
		/// </summary>
		public int GetCompletedNodeCount() => Nodes.Where(x => !x.IsAndNode && x.Info != null && x.Info.IsMaxGrade).Count();

		public bool IsMaxAbilityGrade(int? treeId, int nodeId) {
			var tree = FindTree(treeId);
			var node = tree.Nodes.FirstOrDefault(n => !n.IsAndNode && n.Info.NodeId == nodeId);
			return node != null && node.Info != null && node.Info.IsMaxGrade;
		}

		/// <summary>
		/// A null id or this tree's id returns this tree. Otherwise it searches the parent
		/// repository, or, when there is no parent, builds a new tree that has no parent.
		/// </summary>
		AbilityLearningTree FindTree(int? treeId) {
			var tid = treeId ?? TreeId;
			if (tid == TreeId) return this;
			if (_parent != null) return _parent.Trees.FirstOrDefault(t => t.TreeId == tid);
			return new AbilityLearningTree(treeId.Value, _learner);
		}

		public Rectangle GetBoundingBox() {
			if (!_boundingBox.HasValue) {
				// The bounds start at the opposite extremes so that the first node sets all four.
				// Only original nodes are scanned, and with no nodes the rectangle keeps those
				// extreme values.
				var minx = int.MaxValue;
				var maxx = int.MinValue;
				var miny = int.MaxValue;
				var maxy = int.MinValue;
				foreach (var n in _originalNodes) {
					minx = Math.Min(n.Layout.X, minx);
					maxx = Math.Max(n.Layout.X, maxx);
					miny = Math.Min(n.Layout.Y, miny);
					maxy = Math.Max(n.Layout.Y, maxy);
				}
				_boundingBox = new Rectangle(minx, miny, maxx, maxy);
			}
			return _boundingBox.GetValueOrDefault();
		}

		public IndexedDictionary GetAbilityDictionary() {
			return new IndexedDictionary(GetAbilities());
		}
		IEnumerable<AbilityIndexedValue> GetAbilities() {
			foreach (var n in _originalNodes) {
				foreach (var a in n.GetAbilities()) yield return a;
			}
		}
	}

	public static class AbilityLearnerExtensions {
		// 高見台
		public static WatchtowerAbility WatchtowerAbility(this IAbilityLearner x) {
			// Takes the highest watchtower value across all of the learner's ability repositories.
			var wtGrade = x.Abilities.Max(r => r.Abilities.Get(AbilityCode.Watchtower.With(AbilityType.Value)));
			return WatchtowerExtensions.GetAbility(wtGrade);
		}

		// 斥候隊
		public static ScoutAbility ScoutAbility(this IAbilityLearner x) {
			var scoutGrade = x.Abilities.Max(r => r.Abilities.Get(AbilityCode.Scout.With(AbilityType.Value)));
			return ScoutAbilityExtensions.GetAbility(scoutGrade);
		}

		// 研究速度
		public static int ResearchSpeed(this IAbilityLearner x) => x.Abilities.GetBoostedGain(ParameterCode.ResearchSpeed.Ability(), false);

		/// <summary>
		/// Returns null for a learner that is not a valiant learner. Otherwise it maps the valiant
		/// item to its available skill points for this tree.
		/// </summary>
		public static INotifyItemChangedItem<ValiantAvailablePoint> GetAvailablePoint(this IAbilityLearner learner, int treeId) {
			var valiantLearner = learner as IValiantAbilityLearner;
			if (valiantLearner == null) return null;

			return valiantLearner.Valiant.Select(v => {
				var p = v.GetAvailableSkillPoint(treeId);
				return new ValiantAvailablePoint(v.Id, p);
			});
		}

		// 研究所マスタID
		public static int GetBuildingMasterId(this IAbilityLearner x) {
			var y = x as IResearchAbilityLearner;
			// Returns 0 when the learner is not a research learner or has no building.
			return (y?.GetBuilding()?.MasterId).GetValueOrDefault();
		}

		// 研究所グレード
		public static int GetBuildingGrade(this IAbilityLearner x) {
			var y = x as IResearchAbilityLearner;
			return (y?.GetBuilding()?.Grade).GetValueOrDefault();
		}

		/// <summary>
		/// Returns null for learners that are not research learners. IsWorldAgeSufficient then
		/// reports Lack whenever a world age is required.
		/// </summary>
		public static RequiredRepository GetRequiredRepository(this IAbilityLearner x) {
			var y = x as IResearchAbilityLearner;
			return y?.RequiredRepository;
		}
	}
}
