/*
 * Builds one gain content model per display type that AbilityDisplayConstants returns, in that
 * order, from a CityAbility.
 */
using System.Collections.Generic;
using System.Linq;

using Belsavio.DataModels;


namespace Belsavio.Pages.CitySummary
{
	public class CitySummaryEconomyViewModel
	{
		public CitySummaryEconomyViewModel(CityAbility cityAbility)
		{
			// ToArray computes the gains once, at construction, so later changes to cityAbility
			// are not reflected.
			ItemizedGainContentModels = AbilityDisplayConstants.GetCitySummaryEconomyDisplayTypes()
				.Select(x => new ItemizedGainContentModel(cityAbility.GetItemizedGain(x, false)))
				.ToArray();
		}
		
		public IEnumerable<ItemizedGainContentModel> ItemizedGainContentModels {get; private set;}
	}
}
