/*
 * Decides whether a set of requirements is met by combining their Sufficiency values, either
 * across all of them or only across the ability or resource kinds.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class HasRequirementExtensions
    {
        public static bool IsEnough(this IEnumerable<Requirement> requirements)
        {
            // The sufficiencies are folded with And(), and the set counts as met only when the
            // folded result equals Enough.
            return requirements.Select(x => x.Sufficiency)
                .And() == RequirementSufficiency.Enough;
        }

        public static bool IsAbilityEnough(this IEnumerable<Requirement> requirements)
        {
            // Both ability requirement kinds are kept, so composite and single ability nodes are
            // judged together.
            return requirements.Where(x => x is RequirementCompositeAbilityNode || x is RequirementAbilityNode)
                .IsEnough();
        }

        public static bool IsResourceEnough(this IEnumerable<Requirement> requirements)
        {
            return requirements.Where(x => x is RequirementResource).IsEnough();
        }
    }
}
