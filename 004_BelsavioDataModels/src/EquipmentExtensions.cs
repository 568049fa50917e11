/*
 * Extension helpers for equipment. One filters a sequence by body-part flags. The other builds
 * ability display entries for a list of codes against a single piece of equipment.
 */
using Enum;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
using Master;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class EquipmentExtensions
    {
        internal static IEnumerable<Equipment> Filter(
            this IEnumerable<Equipment> equipments, BodyPart part)
        {
            if (part == BodyPart.Any)
                return equipments;

            // Any shared bit counts as a match, so a mask that combines several parts keeps
            // equipment of any of them. BodyPart.Any skips filtering entirely.
            return equipments.Where(x => (part & x.EquipmentMaster.Part) != 0);
        }

        public static AbilityDisplay[] CreateAbilityDisplays(
            this IEnumerable<AbilityCode> viewCodes, Equipment equipment,
            AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
        {
            var dic = equipment.GetAbilityDictionary(aggregation);
            // The ability dictionary is computed once above and reused for every code, so entries
            // come out in the same order as viewCodes.
            return viewCodes.Select(x => equipment.CreateAbilityDisplay(x, dic))
                .ToArray();
        }
    }
}
