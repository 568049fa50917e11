/*
 * Supplies the defense soldier summary values. The two capacity displays are computed once in the
 * constructor from the city ability. The soldier counts are read again from the soldier repository
 * on every get, so they stay current while the capacities stay fixed.
 */
namespace Belsavio.Pages.CitySummary
{
    using Belsavio.DataModels;
    using Belsavio.Models;

    public class CitySummaryDefenseSoldierContentModel
    {
        /// <summary>
        /// Both arguments are dereferenced only in part here: ability at once, soldierModel later
        /// by the quantity getters.
        /// </summary>
        public CitySummaryDefenseSoldierContentModel(SoldierModel soldierModel, CityAbility ability)
        {
            SoldierModel = soldierModel;
            CityAbility = ability;
            DefenseSoldierCapacity = ability.CreateAbilityDisplayForBoostedGainedValue(ParameterCode.DefenseSoldierCapacity);
            DefenseSoldierRepairingCapacity = ability.CreateAbilityDisplayForBoostedGainedValue(ParameterCode.DefenseSoldierRepairingCapacity);
        }

        private SoldierModel SoldierModel { get; set; }

        private CityAbility CityAbility { get; set; }

        public long DefenseSoldierQuantity
        {
            get { return SoldierModel.DefenseSoldierRepository.GetTotalSoldiers().GetQuantity(); }
        }

        public AbilityDisplay DefenseSoldierCapacity { get; private set; }

        public long WoundedDefenseSoldierQuantity
        {
            get
            {
                // Counts wounded defense soldiers, passing true and
                // WoundedSoldiersAggregationTarget.Any to the repository query.
                return SoldierModel.DefenseSoldierRepository.GetWoundedSoldiers(true, WoundedSoldiersAggregationTarget.Any).GetQuantity();
            }
        }

        public AbilityDisplay DefenseSoldierRepairingCapacity { get; private set; }
    }
}
