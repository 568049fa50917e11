/*
 * Supplies the soldier section of the city summary. The three capacity displays are built once in
 * the constructor from CityAbility. The quantity properties query the SoldierModel repositories on
 * every read, so they reflect current counts. GetSoldierSummaryText builds a multi-line detail
 * text from four blocks: offense capacities, offense soldiers by kind, the weapon total, and
 * weapons by kind. It inserts them into a localized format string.
 */
using System.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.CitySummary
{
	public class CitySummarySoldierContentModel
	{
		public CitySummarySoldierContentModel(SoldierModel soldierModel, CityAbility ability)
		{
			this.SoldierModel = soldierModel;
            this.CityAbility = ability;
            // These displays are fixed at construction, unlike the quantities below, which are
            // read anew on each access.
            this.SoldierCapacity = CityAbility.CreateAbilityDisplayForBoostedGainedValue(ParameterCode.SoldierCapacity);
            this.ReinforcementSoldierCapacity = CityAbility.CreateAbilityDisplayForBoostedGainedValue(ParameterCode.ReinforcementCapacity);
            this.HealingCapacity = CityAbility.CreateAbilityDisplayForBoostedGainedValue(ParameterCode.SoldierHealingCapacity);
		}

        private CityAbility CityAbility { get; set; }

        private SoldierModel SoldierModel { get; set; }

        /// <summary>
        /// 兵員数
        /// </summary>
        public long SoldierQuantity
        {
            get
            {
                return this.SoldierModel.OffenseSoldierRepository.GetTotalSoldiers(true).GetQuantity();
            }
        }

        /// <summary>
        /// 兵員行軍上限
        /// </summary>
        public AbilityDisplay SoldierCapacity { get; private set; }

        /// <summary>
        /// 受援兵員数
        /// </summary>
        public long ReceivedReinforcementSoldierQuantity
        {
            get { return this.SoldierModel.OffenseSoldierRepository.ReceivedReinforcementSoldierQuantity; }
        }

        /// <summary>
        /// 応援兵員上限
        /// </summary>
        public AbilityDisplay ReinforcementSoldierCapacity { get; private set; }

        /// <summary>
        /// 負傷兵員数
        /// </summary>
        public long WoundedSoldierQuantity
        {
            get
            {
                // Wounded soldiers are counted across every aggregation target (Any), not one
                // battle type.
                return this.SoldierModel.OffenseSoldierRepository.GetWoundedSoldiers(true,WoundedSoldiersAggregationTarget.Any).GetQuantity();
            }
        }

        /// <summary>
        /// 治療上限
        /// </summary>
		public AbilityDisplay HealingCapacity { get; private set; }


        /// <summary>
        /// 兵舎能力詳細
        /// </summary>
        /// <returns>兵舎能力テキスト</returns>
        public string GetSoldierSummaryText() {

            // Label and number pairs for the first block. The first entry is the total soldier
            // count, followed by five ability entries: march, rally attack, boss host defence,
            // siege target defence and reinforcement. That gives six lines in all.
            var soldierCapacityList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, long>> ();
            soldierCapacityList.Add (new System.Collections.Generic.KeyValuePair<string, long> (ScriptLocalization.TermDefinition_Common.TotalSoldierCount, SoldierModel.OffenseSoldierRepository.GetTotalSoldiers ().GetQuantity ()));
            System.Collections.Generic.List<AbilityDisplay> soldierAbilityList = new System.Collections.Generic.List<AbilityDisplay>();
            soldierAbilityList.Add(new AbilityDisplay (AbilityCode.MarchSoldierCapacity,CityAbility.MarchSoldierCapacity, SoldierModel.Masters));
            soldierAbilityList.Add(new AbilityDisplay (AbilityCode.RallyAttackSoldierCapacity,CityAbility.RallyAttackSoldierCapacity, SoldierModel.Masters));
            // Defence capacities for the boss host and siege target cases are built from option
            // codes rather than a plain CityAbility property.
            AbilityCode bossHostAbilityCode = ParameterCode.SoldierCapacityInDefense.Ability (AbilityOptionalCode.Battle (BattleAggregationTarget.BossHost));
            soldierAbilityList.Add (new AbilityDisplay (bossHostAbilityCode, CityAbility.GetActiveBoostedGainedValue (bossHostAbilityCode), SoldierModel.Masters));
            AbilityCode siegeTargetAbilityCode = ParameterCode.SoldierCapacityInDefense.Ability (AbilityOptionalCode.Battle (BattleAggregationTarget.SiegeTarget));
            soldierAbilityList.Add (new AbilityDisplay (siegeTargetAbilityCode, CityAbility.GetActiveBoostedGainedValue (siegeTargetAbilityCode), SoldierModel.Masters));
            soldierAbilityList.Add(new AbilityDisplay (ParameterCode.ReinforcementCapacity.Ability (),CityAbility.ReinforcementSoldierCapacity, SoldierModel.Masters));
            // Each ability contributes its own display Name as the label and its Value as the
            // number.
            foreach(AbilityDisplay soldierAbility in soldierAbilityList)
                soldierCapacityList.Add (new System.Collections.Generic.KeyValuePair<string, long> (soldierAbility.Name, soldierAbility.Value));

            // Each pair becomes "label number", with the number formatted by ToSeparateString, and
            // the lines are joined by "\n". A pair (label, 12000) yields the label, a space, and
            // 12000 as that method formats it.
            string soldierCapacityText = string.Join ("\n", soldierCapacityList.Select (x => string.Format("{0} {1}", x.Key, NumberExtensions.ToSeparateString (x.Value))).ToArray ());
            // Offense soldiers are listed one per line, ordered by type and then tier, with each
            // line showing the name and quantity.
            string soldierSoldierText = string.Join ("\n", SoldierModel.GetSoldiers(SoldierType.Offense, false).OrderByTypeThenByTier().Select (x => string.Format("{0} {1}", x.Name, NumberExtensions.ToSeparateString (x.Quantity))).ToArray ());

            // The weapon block has a single entry, the total from DefenseSoldierRepository, so it
            // is always one line.
            var weaponCapacityList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, long>> ();
            weaponCapacityList.Add (new System.Collections.Generic.KeyValuePair<string, long> (ScriptLocalization.TermDefinition_Common.TotalWeaponCount, SoldierModel.DefenseSoldierRepository.GetTotalSoldiers ().GetQuantity ()));
            string weaponCapacityText = string.Join ("\n", weaponCapacityList.Select (x => string.Format("{0} {1}", x.Key, NumberExtensions.ToSeparateString (x.Value))).ToArray ());
            // Weapon kinds come from the Defense soldier type, ordered the same way as the offense
            // list.
            string weaponSoldierText = string.Join ("\n", SoldierModel.GetSoldiers(SoldierType.Defense, false).OrderByTypeThenByTier().Select (x => string.Format("{0} {1}", x.Name, NumberExtensions.ToSeparateString (x.Quantity))).ToArray ());
            // The localized format receives {0} offense capacities, {1} offense soldiers, {2}
            // weapon total and {3} weapons by kind. A placeholder index above 3 in that term makes
            // string.Format throw FormatException.
            return string.Format (ScriptLocalization.TermDefinition_CitySummarySoldierContent.SoldierSummaryFormat,
                soldierCapacityText,
                soldierSoldierText,
                weaponCapacityText,
                weaponSoldierText
            );
        }
    }
}
