/*
 * Builds the two expedition bonus values for the summary card once, from the CityAbility given to
 * the constructor. The properties have private setters and nothing here changes them afterwards,
 * so showing new numbers needs a new model.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryExpeditionContentModel : DisposeOnDetachingBindableBase
    {
        public CitySummaryExpeditionContentModel(CityAbility cityAbility)
        {
            var speedAbilityCode = ParameterCode.ExpeditionSpeed.Ability(new AbilityOptionalCode(1));
            ExpeditionSpeedGain = CreateAbilityDisplayForBoostedGain(speedAbilityCode, cityAbility);

            var greatSuccessAbilityCode = ParameterCode.ExpeditionGreatSuccess.Ability(new AbilityOptionalCode(1));
            ExpeditionGreatSuccessGain = CreateAbilityDisplayForBoostedGain(greatSuccessAbilityCode, cityAbility);
        }

        /// <summary>
        /// The gain is looked up with the code as given, but the display is built from
        /// ac.With(AbilityType.General). The code it carries is therefore not the one used for the
        /// lookup.
        /// </summary>
        private AbilityDisplay CreateAbilityDisplayForBoostedGain(AbilityCode ac, CityAbility cityAbility)
        {
            var value = cityAbility.GetActiveBoostedGain(ac, true);
            return new AbilityDisplay(ac.With(AbilityType.General), value, cityAbility.MasterRepository);
        }

        public AbilityDisplay ExpeditionSpeedGain { get; private set; }
        public AbilityDisplay ExpeditionGreatSuccessGain { get; private set; }

    }
}
