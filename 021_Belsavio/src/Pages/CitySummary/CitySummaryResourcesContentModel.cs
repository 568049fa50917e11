/*
 * Collects the figures for the resources card. At construction, it reads one recoverable value
 * from the repository for each entry of ViewConstants.ResourceTypes. It also builds two protection
 * displays from the CityAbility argument. The five named resource properties search that array
 * again on every access.
 */
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryResourcesContentModel
    {
        private readonly ICurrentRepository _repository;
        private readonly CityAbility _cityAbility;

        public CitySummaryResourcesContentModel(ICurrentRepository repository,
            CityAbility _cityAbility)
        {
            _repository = repository;

            Resources = ViewConstants.ResourceTypes.Select(x => repository.GetRecoverableValue(new ParameterCode(x))).ToArray();
            // The optional code is a combination of ResourceType flags. Wood, stone, ore and food
            // together form the general resource protection; coin alone is used for CoinProtection
            // below.
            ResourceProtection = _cityAbility.CreateAbilityDisplayForBoostedGainedValue(
                    ParameterCode.ResourceProtection.Ability(default(AbilityType),
                        (AbilityOptionalCode)(ResourceType.Wood | ResourceType.Stone | ResourceType.Ore | ResourceType.Food)), true);
            CoinProtection = _cityAbility.CreateAbilityDisplayForBoostedGainedValue(
                    ParameterCode.ResourceProtection.Ability(default(AbilityType),
                        (AbilityOptionalCode)ResourceType.Coin), true);
        }

        private RecoverableValue[] Resources { get; set; }

        private RecoverableValue GetResource(ResourceType type)
        {
            // First throws InvalidOperationException when no entry has the requested type.
            // ViewConstants.ResourceTypes must therefore include wood, stone, ore, food and coin.
            return Resources.First(x => x.Code.ResourceType == type);
        }

        public RecoverableValue Wood
        {
            get { return GetResource(ResourceType.Wood); }
        }

        public RecoverableValue Stone
        {
            get { return GetResource(ResourceType.Stone); }
        }

        public RecoverableValue Ore
        {
            get { return GetResource(ResourceType.Ore); }
        }

        public RecoverableValue Food
        {
            get { return GetResource(ResourceType.Food); }
        }

        public RecoverableValue Coin
        {
            get { return GetResource(ResourceType.Coin); }
        }

        public AbilityDisplay ResourceProtection { get; private set; }

        public AbilityDisplay CoinProtection { get; private set; }
    }
}
