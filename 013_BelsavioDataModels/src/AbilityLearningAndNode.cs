/*
 * Builds the junction node where several required ability nodes meet before an owner node. It
 * places that junction on screen between them and turns its AND term into requirements. Layout is
 * fixed in the constructor. Requirements are built lazily on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
	public class AbilityLearningAndNode : AbilityLearningNodeBase {
		private readonly AbilityLearningNode _owner;
		private readonly TermCondition _andCondition;
		private Position _layout;

		public override bool IsAndNode => true;

		public override Position Layout => this._layout;

		public override AbilityUpgradeInfo GetAbilityUpgradeInfo() => null;

		internal AbilityLearningNode Owner => this._owner;

		public int TreeId => this._owner.Info.TreeId;

		/// <summary>
		/// Yields nothing once Grade is above zero. Otherwise it yields an optional building-grade
		/// requirement first, then one ability-node requirement per AND condition, in array order.
		/// </summary>
		protected override IEnumerable<Requirement> GetRequirementsInternal() {
			if (this.Grade > 0) {
				yield break;
			}

			var master = this._owner.Master;

			if (master.RequiredGrade != null) {
				var buildingMasterId = this._owner.Parent.Learner.GetBuildingMasterId();

				yield return new RequirementBuilding(new ConditionBuilding(buildingMasterId, master.RequiredGrade.Value));
			}

			var conditions = this._andCondition.AndConditions;
			for (int i = 0; i < conditions.Length; i++) {
				var node = conditions[i];
				{
					var andNode = node as ConditionAbilityNode;
					if (andNode != null) {
						// Writes a missing TreeId onto the condition object itself, so the change
						// happens during enumeration and persists afterwards.
						andNode.TreeId = andNode.TreeId ?? this.TreeId;
					}
				}

				yield return new RequirementAbilityNode(node, this._owner.Parent);
			}
		}

		internal AbilityLearningAndNode(AbilityLearningNode owner, TermCondition andCondition, IEnumerable<AbilityLearningNode> requiredNodes)
			: base(owner) {
			this._owner = owner;
			this._andCondition = andCondition;
			this._layout = GetCenter(owner.Layout, requiredNodes.Select(x => x.Layout));
			this.RequiredNodes = requiredNodes.Cast<AbilityLearningNodeBase>().ToArray();
		}

		/// <summary>
		/// Takes the midpoint between the owner and the mean of the positions using Position's
		/// operators; owner (0,0) with (4,0) and (8,0) gives sum (12,0) over 4, so (3,0).
		/// </summary>
		private static Position GetCenter(Position ownerPosition, IEnumerable<Position> positions) {
			var count = positions.Count();
			var x = count * ownerPosition;

			foreach (var position in positions) {
				x += position;
			}

			var center = x / (2 * count);
			return center;
		}
	}
}
