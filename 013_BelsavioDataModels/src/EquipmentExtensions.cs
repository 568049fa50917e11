using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class EquipmentExtensions
    {
        public static AbilityDisplay[] CreateAbilityDisplays(this IEnumerable<AbilityCode> viewCodes, Equipment equipment
            , AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
        {
            var abilityDictionary = equipment.GetAbilityDictionary(aggregation);
            return viewCodes.Select(x => equipment.CreateAbilityDisplay(x, abilityDictionary)).ToArray();
        }


        public static IEnumerable<Equipment> Filter(this IEnumerable<Equipment> equipments, AbilityDisplayMaster[]? abilityMasters, AbilityAggregationTarget target = AbilityAggregationTarget.All)
        {
            if (abilityMasters == null) return equipments;

            // Each equipment's ability dictionary is built once, before the filter runs. Duplicate
            // Ids make ToDictionary throw.
            var abilities = equipments.ToDictionary(x => x.Id, e => e.GetAbilityDictionary(target));

            // An equipment is kept when any of the given ability codes has a non-default value. An
            // empty master array keeps no equipment.
            return equipments.Where(e => abilityMasters.Any(x => abilities[e.Id].Get(x.Code, false) != default));
        }

        public static IEnumerable<Equipment> Filter(this IEnumerable<Equipment> equipments, BodyPart part)
        {
            // Every named part uses the same flag test as the default case. Any passes the whole
            // list through unfiltered, and the default branch handles combined flag values.
            return part switch
            {
                BodyPart.Any => equipments,
                BodyPart.Head => equipments.Where(x => part.HasFlag(x.EquipmentMaster.Part)),
                _ => equipments.Where(x => part.HasFlag(x.EquipmentMaster.Part))
            };

        }
    }
}
