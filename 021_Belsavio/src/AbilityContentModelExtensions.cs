/*
 * Builds lists of AbilityContentModel rows for equipment and for soldier types. The public entry
 * points first produce AbilityDisplay sequences. The private overload then wraps each display in a
 * row model and collects the rows into an indexed array. For soldiers, the parameter list is fixed
 * and depends only on whether the type is Defense. Each soldier row reads the ActiveBoostedGain
 * from the SoldierModel for the given situation. Unlike the accordion model, these builders keep
 * rows whose value is zero.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio
{
    public static class AbilityContentModelExtensions
    {
        static IEnumerable<AbilityContentModel> CreateAbilityContentModels(this IEnumerable<AbilityDisplay> displays)
        {
            // ToIndexedArray materializes the sequence, so the lazy display iterator runs exactly
            // once, here.
            return displays.Select(x => new AbilityContentModel(x)).ToIndexedArray();
        }

        /// <summary>
        /// Equipment rows come from equipment.CreateAbilityDisplays for the given aggregation
        /// target, then pass through the same wrapping.
        /// </summary>
        public static IEnumerable<AbilityContentModel> CreateAbilityContentModels(this Equipment equipment, AbilityAggregationTarget type)
        {
            return equipment.CreateAbilityDisplays(type).CreateAbilityContentModels();
        }

        public static IEnumerable<AbilityContentModel> CreateAbilityContentModels(this SoldierType type, SoldierModel model, AbilitySituationType situationType)
        {
            return type.CreateAbilityDisplays(model, situationType).CreateAbilityContentModels();
        }

        /// <summary>
        /// Iterator method: nothing is read from the model until the sequence is enumerated, and
        /// the order of the yields is the display order.
        /// </summary>
        private static IEnumerable<AbilityDisplay> CreateAbilityDisplays(this SoldierType type, SoldierModel model, AbilitySituationType situationType)
        {
            var masters = model.Masters;
            // Defense yields five rows about defense soldiers; every other type yields the ten
            // general rows below.
            if (type == SoldierType.Defense)
            {
                // Each line pairs an AbilityCode with the ActiveBoostedGain type and reads the
                // value for the ParameterCode of the same name. A new row must keep both codes
                // matched, or the label and icon would describe a different value.
                yield return new AbilityDisplay(AbilityCode.DefenseSoldierDefense.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.DefenseSoldierDefense, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.DefenseSoldierCreationSpeed.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.DefenseSoldierCreationSpeed, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.DefenseSoldierCreationCost.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.DefenseSoldierCreationCost, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.DefenseSoldierRepairingSpeed.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.DefenseSoldierRepairingSpeed, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.DefenseSoldierRepairingCost.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.DefenseSoldierRepairingCost, type, situationType), masters);
            }
            else
            {
                // The general list starts with attack and defense, followed by creation, healing,
                // march, payload, collection and cost parameters.
                yield return new AbilityDisplay(AbilityCode.Attack.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.Attack, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.Defense.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.Defense, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.SoldierCreationSpeed.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.SoldierCreationSpeed, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.SoldierCreationCost.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.SoldierCreationCost, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.SoldierHealingSpeed.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.SoldierHealingSpeed, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.OffenseSoldierHealingCost.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.OffenseSoldierHealingCost, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.MarchSpeed.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.MarchSpeed, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.Payload.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.Payload, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.CollectionSpeed.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.CollectionSpeed, type, situationType), masters);
                yield return new AbilityDisplay(AbilityCode.SoldierCost.With(AbilityType.ActiveBoostedGain), model.GetActiveBoostedGain(ParameterCode.SoldierCost, type, situationType), masters);
            }
        }
    }
}
