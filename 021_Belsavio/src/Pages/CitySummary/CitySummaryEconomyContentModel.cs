/*
 * Builds the six ability displays the economy content shows, once, in the constructor. Five come
 * from the city's active boosted gain for an ability code, wrapped in a new AbilityDisplay tagged
 * BattleModification. Craft reward instead uses the city ability's own boosted-gained-value
 * display, so that row's value is built by a different path.
 */
namespace Belsavio.Pages.CitySummary
{
    using Belsavio.DataModels;
    using Belsavio.Models;

    public class CitySummaryEconomyContentModel
    {
        public CitySummaryEconomyContentModel(CityAbility ability)
        {
            BuildingSpeedGain = CreateAbilityDisplayForBoostedGain(AbilityCode.BuildingSpeed, ability);
            ResearchSpeedGain = CreateAbilityDisplayForBoostedGain(AbilityCode.ResearchSpeed, ability);
            CraftSpeedGain = CreateAbilityDisplayForBoostedGain(AbilityCode.CraftSpeed, ability);
            HealingSpeedGain = CreateAbilityDisplayForBoostedGain(AbilityCode.SoldierHealingSpeed, ability);
            CraftCostGain = CreateAbilityDisplayForBoostedGain(AbilityCode.CraftCost, ability);
            // Built by CityAbility itself rather than the helper above, which matches how the
            // economy view formats this row differently.
            CraftRewardGain = ability.CreateAbilityDisplayForBoostedGainedValue(AbilityCode.CraftReward);
        }

        /// <summary>
        /// Reads the active boosted gain for the code and builds a display with the code marked as
        /// BattleModification, using the city's master repository for lookups.
        /// </summary>
        private AbilityDisplay CreateAbilityDisplayForBoostedGain(AbilityCode ac, CityAbility cityAbility)
        {
            var value = cityAbility.GetActiveBoostedGain(ac);
            return new AbilityDisplay(ac.With(AbilityType.BattleModification), value, cityAbility.MasterRepository);
        }

        public AbilityDisplay BuildingSpeedGain { get; private set; }

        public AbilityDisplay ResearchSpeedGain { get; private set; }

        public AbilityDisplay CraftSpeedGain { get; private set; }

        public AbilityDisplay HealingSpeedGain { get; private set; }

        public AbilityDisplay CraftCostGain { get; private set; }

        public AbilityDisplay CraftRewardGain { get; private set; }
    }
}
