/*
 * Builds the pair of cards for a side-by-side equipment comparison, where each card holds an
 * item's thumbnail, its comparison status and its ability rows. CreateTwoComparisonModels first
 * collects one shared list of ability codes from both items and then builds two cards from it: the
 * base item with no counterpart, followed by the other item measured against the base. Both cards
 * build their rows from the same code list, so row i on one card shows the same ability as row i
 * on the other. Upgrade and Evolution comparisons split abilities into equipment, enhancer and
 * instance groups, while Changing uses one combined group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Equipment
{
    public partial class EquipmentComparisonContentModel
    {
        /// <summary>
        /// Fills all three row groups. A null anotherEq marks this card as the base card, which has
        /// nothing to compare against.
        /// </summary>
        public EquipmentComparisonContentModel(DataModels.Equipment eq, DataModels.Equipment anotherEq, IEnumerable<AbilityCode> viewEquipmentAbilityCodes, IEnumerable<AbilityCode> viewEnhancerAbilityCodes, IEnumerable<AbilityCode> viewInstanceAbilityCodes, int currentValiantId, ComparisonType type)
        {
            Equipment = new EquipmentContentModel(eq, eq.GetStatus(currentValiantId)) { ColorTransition = Common.Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Disabled };
            // The status learns whether this card has a counterpart, and the null check here is
            // the only place that fact is recorded.
            Status = new EquipmentComparisonStatus(type, anotherEq == null);
            AbilityContentModels = CreateAbilityContentModels(viewEquipmentAbilityCodes, eq, anotherEq, AbilityAggregationTarget.Equipment);
            EnhancerContentModels = CreateAbilityContentModels(viewEnhancerAbilityCodes, eq, anotherEq, AbilityAggregationTarget.Enhancer);
            InstanceAbilityContentModels = CreateAbilityContentModels(viewInstanceAbilityCodes, eq, anotherEq, AbilityAggregationTarget.InstanceAbility);
        }

        /// <summary>
        /// Used for Changing comparisons. Only AbilityContentModels is assigned here, so
        /// EnhancerContentModels and InstanceAbilityContentModels stay null on cards built by this
        /// constructor.
        /// </summary>
        public EquipmentComparisonContentModel(DataModels.Equipment eq, DataModels.Equipment anotherEq, IEnumerable<AbilityCode> viewTotalAbilityCodes, int currentValiantId, ComparisonType type)
        {
            Equipment = new EquipmentContentModel(eq, eq.GetStatus(currentValiantId)) { ColorTransition = Common.Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Disabled };
            Status = new EquipmentComparisonStatus(type, anotherEq == null);
            AbilityContentModels = CreateAbilityContentModels(viewTotalAbilityCodes, eq, anotherEq, AbilityAggregationTarget.All);
        }

        /// <summary>
        /// This method is an iterator, so nothing runs until the caller enumerates it. An unknown
        /// type throws on the first MoveNext, not at the call. The base card is always yielded
        /// first, which callers rely on for index 0.
        /// </summary>
        public static IEnumerable<EquipmentComparisonContentModel> CreateTwoComparisonModels(DataModels.Equipment baseEq, DataModels.Equipment anotherEq, int currentValiantId, ComparisonType type)
        {
            switch (type)
            {
                case ComparisonType.Upgrade:
                case ComparisonType.Evolution:
                    // The codes are gathered once from both items and passed to both cards, so an
                    // ability that only one item has still gets a row on each card.
                    var equipmentAbilityCodes = GetAbilityCode(baseEq, anotherEq, AbilityAggregationTarget.Equipment);
                    var enhancerAbilityCodes = GetAbilityCode(baseEq, anotherEq, AbilityAggregationTarget.Enhancer);
                    var instanceAbilityCodes = GetAbilityCode(baseEq, anotherEq, AbilityAggregationTarget.InstanceAbility);
                    yield return new EquipmentComparisonContentModel(baseEq, null, equipmentAbilityCodes, enhancerAbilityCodes, instanceAbilityCodes, currentValiantId, type);
                    // The arguments are swapped here: the other item is shown with baseEq as its
                    // counterpart, so its rows carry differences against the base item.
                    yield return new EquipmentComparisonContentModel(anotherEq, baseEq, equipmentAbilityCodes, enhancerAbilityCodes, instanceAbilityCodes, currentValiantId, type);
                    break;

                case ComparisonType.Changing:
                    var totalAbilityCodes = GetAbilityCode(baseEq, anotherEq, AbilityAggregationTarget.All);
                    yield return new EquipmentComparisonContentModel(baseEq, null, totalAbilityCodes, currentValiantId, type);
                    yield return new EquipmentComparisonContentModel(anotherEq, baseEq, totalAbilityCodes, currentValiantId, type);
                    break;

                default:
                    // Any value other than Upgrade, Evolution or Changing ends up here.
                    throw new IndexOutOfRangeException("想定外のComparisonTypeが選択されました");
            }
        }

        private static IEnumerable<AbilityCode> GetAbilityCode(DataModels.Equipment baseEq, DataModels.Equipment anotherEq, AbilityAggregationTarget type)
        {
            // Combines the two items' ability dictionaries for the given target with the
            // dictionary type's + operator, and returns only the keys of the result.
            return (baseEq.GetAbilityDictionary(type) + anotherEq.GetAbilityDictionary(type)).Keys;
        }

        /// <summary>
        /// One row per code, compared with the same code on the other card; the base card (no
        /// other item) shows no difference.
        /// </summary>
        private static IEnumerable<EquipmentComparisonAbilityContentModel> CreateAbilityContentModels(IEnumerable<AbilityCode> viewCodes, DataModels.Equipment eq, DataModels.Equipment anotherEq, AbilityAggregationTarget type)
        {
            // Both display lists come from the same viewCodes, and the index pairing below depends
            // on them having matching order and length.
            var displays = viewCodes.CreateAbilityDisplays(eq, type);
            var anotherDisplays = anotherEq == null ? null : viewCodes.CreateAbilityDisplays(anotherEq, type);
            // Each display is paired by position i with the counterpart's display. For the base
            // card, anotherDisplays is null, so every row receives null as its comparison value.
            return displays.Select((x, i) => new EquipmentComparisonAbilityContentModel(x, anotherDisplays?[i])).ToIndexedArray();
        }

        public EquipmentContentModel Equipment { get; private set; }
        public EquipmentComparisonStatus Status { get; private set; }
        /// <summary>装備の枠の画面につかう</summary>
        public IEnumerable<EquipmentComparisonAbilityContentModel> AbilityContentModels { get; private set; }
        /// <summary>役割の枠用</summary>
        public IEnumerable<EquipmentComparisonAbilityContentModel> InstanceAbilityContentModels { get; private set; }
        /// <summary>強化の枠用</summary>
        public IEnumerable<EquipmentComparisonAbilityContentModel> EnhancerContentModels { get; private set; }
    }
}
