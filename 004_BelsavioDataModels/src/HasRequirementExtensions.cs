/*
 * Checks whether a set of requirements is satisfied. It combines their Sufficiency values with And
 * and compares the result to Enough, optionally narrowing the set to ability nodes or resource
 * requirements first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;


namespace Belsavio.DataModels
{
	public static class HasRequirementExtensions
	{
		public static bool IsEnough(this IEnumerable<Requirement> requirements)
		{
			return requirements.Select(x => x.Sufficiency).And() == RequirementSufficiency.Enough;
		}

		public static bool IsAbilityEnough(this IEnumerable<Requirement> requirements)
		{
			// Both leaf and composite ability nodes count here.
			return requirements.Where(x => x is RequirementCompositeAbilityNode || x is RequirementAbilityNode).IsEnough();
		}

		public static bool IsResourceEnough(this IEnumerable<Requirement> requirements)
		{
			return requirements.Where(x => x is RequirementResource).IsEnough();
		}
	}
}
