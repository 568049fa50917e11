/*
 * Abstract base for one node of an ability learning tree. It gets its tree and learner from the
 * parent tree and builds its per-node info from master data. Subclasses supply the layout, the
 * and-node flag, upgrade info and raw requirements, and GetRequirements joins those requirements
 * to the master and required repositories. An and-node counts as maxed only when all of its
 * required nodes are maxed. GetActivity and GetBoundingBox look at this node together with its
 * required nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public abstract class AbilityLearningNodeBase : IHasRequirement {
		IEnumerable<Requirement> _requirements;

		public abstract bool IsAndNode { get; }
		public abstract Position Layout { get; }

		Rectangle? _boundingBox;

		public abstract AbilityUpgradeInfo GetAbilityUpgradeInfo();
		protected abstract IEnumerable<Requirement> GetRequirementsInternal();

		protected AbilityLearningNodeBase(AbilityLearningTree parent, AbilityNodeMaster master) {
			Parent = parent;
			Info = new AbilityLearningNodeInfo(Parent.TreeId, master, parent.Learner);
		}
		/// <summary>
		/// Takes Parent and Info from the owner node instead of building new info from master data.
		/// </summary>
		protected AbilityLearningNodeBase(AbilityLearningNodeBase owner) {
			Parent = owner.Parent;
			Info = owner.Info;
		}

		public IAbilityLearner Learner => Parent.Learner;
		public AbilityLearningTree Parent { get; }
		public AbilityLearningNodeInfo Info { get; }
		public IEnumerable<AbilityLearningNodeBase> RequiredNodes { get; protected set; }
		public IEnumerable<Requirement> GetRequirements() =>
			GetRequirementsInternal().With(Masters, Parent.Learner.GetRequiredRepository());
		protected MasterRepository Masters => Parent.Learner.MasterRepository;
		/// <summary>
		/// Built on first read and then cached, so later changes to masters or the required
		/// repository are not picked up. A null result would be rebuilt on every read.
		/// </summary>
		public IEnumerable<Requirement> Requirements => _requirements ?? (_requirements = GetRequirements());
		protected int Grade => Info.Grade.Item;
		bool IsMaxGrade {
			get {
				if (IsAndNode) return RequiredNodes.All(n => n.Info.IsMaxGrade);
				else return Info.IsMaxGrade;
			}
		}

		public INotifyItemChangedItem<NodeActivity> GetActivity(AbilityLearningNodeBase requiredNode) {
			// Recomputed whenever the grade of this node, the required node, or any node the
			// required node depends on changes. Example: a maxed required node with this grade at
			// 0 gives NewlyActive, and grade 1 gives Active.
			return new SimpleItemHolder<NodeActivity>(
				() => {
					if (!requiredNode.IsMaxGrade) return NodeActivity.Inactive;
					if (Info.Grade.Item == 0) return NodeActivity.NewlyActive;
					return NodeActivity.Active;
				},
				new AbilityLearningNodeBase[] { this, requiredNode }
					.Concat(requiredNode.RequiredNodes.Select(x => x))
					.Select(n => n.Info.Grade.Changed)
					.Merge().Select(x=>(Null)null)
				);
		}

		/// <summary>
		/// Computed once from this node's position and its required nodes. Example: this node at
		/// (2,3) and a required node at (0,5) give minimum (0,3) and maximum (2,5), passed as
		/// corners rather than as a width and height.
		/// </summary>
		public Rectangle GetBoundingBox() {
			if (!_boundingBox.HasValue) {
				var minx = Layout.X;
				var maxx = Layout.X;
				var miny = Layout.Y;
				var maxy = Layout.Y;
				foreach (var n in RequiredNodes) {
					minx = Math.Min(n.Layout.X, minx);
					maxx = Math.Max(n.Layout.X, maxx);
					miny = Math.Min(n.Layout.Y, miny);
					maxy = Math.Max(n.Layout.Y, maxy);
				}
				_boundingBox = new Rectangle(minx, miny, maxx, maxy);
			}
			return _boundingBox.GetValueOrDefault();
		}
	}
}
