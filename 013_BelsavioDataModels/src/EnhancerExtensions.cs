/*
 * Keeps the enhancers that have a nonzero ability value for at least one of the given ability
 * codes. A null array returns the input unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class EnhancerExtensions
    {
        public static IEnumerable<Enhancer> Filter(this IEnumerable<Enhancer> enhancers, AbilityDisplayMaster[] abilityMasters)
        {
            if (abilityMasters == null) return enhancers;
            // ToDictionary throws on duplicate Ids, and the source is enumerated once here and
            // again by the returned query.
            var abilities = enhancers.ToDictionary(e => e.Id, e => e.GetAbilityDictionary());
            return enhancers.Where(e => abilityMasters.Any(x => abilities[e.Id].Get(x.Code, false, AbilitySituationAggregationType.Includes) != 0));
        }
    }
}
