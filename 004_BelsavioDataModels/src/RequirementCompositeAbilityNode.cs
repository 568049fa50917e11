/*
 * Builds an ability requirement tree. Or wraps one And node per term, and each And node holds one
 * RequirementAbilityNode per condition of its term. CheckSufficiency then combines the children's
 * results with Or or And, depending on IsOr.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class RequirementCompositeAbilityNode : Requirement
	{
		public IEnumerable<Requirement> Conditions { get; }

		public bool IsOr { get; }

		internal static RequirementCompositeAbilityNode Or(IEnumerable<TermCondition> terms, AbilityLearningTree tree)
		{
			var conditions = terms.Select(x => RequirementCompositeAbilityNode.And(x, tree)).ToArray();
			return new RequirementCompositeAbilityNode(conditions, isOr: true);
		}

		internal static RequirementCompositeAbilityNode And(TermCondition term, AbilityLearningTree tree)
		{
			var conditions = CreateRequirementAbilityNodes(term, tree).ToArray();
			return new RequirementCompositeAbilityNode(conditions, isOr: false);
		}

		private RequirementCompositeAbilityNode(IEnumerable<Requirement> conditions, bool isOr)
		{
			Conditions = conditions;
			IsOr       = isOr;
		}

		/// <summary>
		/// This is a lazy iterator, and a condition without its own TreeId gets the tree's id
		/// before it is wrapped. And calls ToArray so this runs once, not again on every
		/// enumeration of Conditions.
		/// </summary>
		private static IEnumerable<Requirement> CreateRequirementAbilityNodes(TermCondition term, AbilityLearningTree tree)
		{
			var list = term.AndConditions;
			for(int i = 0; i < list.Length; i++)
			{
				var node = list[i];
				node.TreeId = node.TreeId ?? tree.TreeId;

				yield return new RequirementAbilityNode(node, tree);
			}
		}

		internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
		{
			var sufficiencies = Conditions.Select(c => c.CheckSufficiency(repository));

			if (IsOr)
				return sufficiencies.Or();

			return sufficiencies.And();
		}

		/// <summary>
		/// Composite nodes have no display name.
		/// </summary>
		protected override string GetName(MasterRepository masters) { return ""; }
	}
}
