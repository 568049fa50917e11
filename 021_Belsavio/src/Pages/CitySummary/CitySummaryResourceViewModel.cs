/*
 * Builds the data behind the city summary's resource detail screen, one resource at a time.
 * Invalidate replaces three collections: basic resource figures, bonus abilities and producing
 * buildings. Each replacement goes through SetProperty, which the view listens to. The constructor
 * keeps the repository, city model and city ability and loads Food first. Each later tab change
 * calls Invalidate again with another type.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;

namespace Belsavio.Pages.CitySummary
{
	/// <summary>
	/// 街内容タブの資源詳細の表示内容
	/// </summary>
	public class CitySummaryResourceViewModel : BindableBase
	{
		/// <summary>
		/// These three collections are only ever replaced as a whole through their private setters,
		/// never changed in place.
		/// </summary>
		private IEnumerable<AbilityContentModel> _basicAbilityContentModels;
		private IEnumerable<AbilityContentModel> _bonusAbilityContentModels;
		private IEnumerable<CitySummaryBuildingContentModel> _buildingContentModels;
		private readonly ICurrentRepository _repository;
		private readonly CityAbility _cityAbility;
		private readonly CityModel _cityModel;

		public IEnumerable<AbilityContentModel> BasicAbilityContentModels
		{
			get { return _basicAbilityContentModels; }
			private set { SetProperty(ref _basicAbilityContentModels, value); }
		}
		public IEnumerable<AbilityContentModel> BonusAbilityContentModels
		{
			get { return _bonusAbilityContentModels; }
			private set { SetProperty(ref _bonusAbilityContentModels, value); }
		}
		public IEnumerable<CitySummaryBuildingContentModel> BuildingContentModels
		{
			get { return _buildingContentModels; }
			private set { SetProperty(ref _buildingContentModels, value); }
		}

		public CitySummaryResourceViewModel(ICurrentRepository repository, CityModel cityModel, CityAbility cityAbility)
		{
			_repository = repository;
			_cityModel = cityModel;
			_cityAbility = cityAbility;

			var type = ResourceType.Food;
			// Food is loaded up front, so the screen has data before any tab is chosen.
			Invalidate(type);
		}

		public void Invalidate(ResourceType type)
		{
			BasicAbilityContentModels = ToResourceAbilityContentModels(_repository, type).ToIndexedArray();
			BonusAbilityContentModels = ToBonusAbilityContentModels(_repository, type).ToIndexedArray();
			// Only buildings with a resource display for the type are listed. This lets
			// CitySummaryBuildingContentModel.Resource read that display without a null check.
			var buildings = _cityModel.GetBuildings().Where(x => x.GetResourceAbilityDisplay(type) != null);
			BuildingContentModels = buildings.Select(x => new CitySummaryBuildingContentModel(x, type)).ToIndexedArray();
		}

		private IEnumerable<AbilityContentModel> ToBonusAbilityContentModels(ICurrentRepository rep, ResourceType type)
		{
			// Yields one bonus row per display type listed for this resource, each showing the
			// city's active boosted gain for it.
			foreach (var ac in AbilityDisplayConstants.GetCitySummaryResourceDisplayTypes(type))
			{
				yield return new AbilityContentModel(new AbilityDisplay(ac, _cityAbility.GetActiveBoostedGain(ac, true), _cityAbility.MasterRepository));
			}
		}

		/// <summary>
		/// Yields rows in a fixed order: current amount, hourly production, upkeep (Food only),
		/// storage capacity and raid protection. Food therefore gets five rows and every other
		/// resource four.
		/// </summary>
		private IEnumerable<AbilityContentModel> ToResourceAbilityContentModels(ICurrentRepository rep, ResourceType type)
		{
			var masters = _cityAbility.MasterRepository;
			var pCode = new ParameterCode(type);
			var resource = rep.GetRecoverableValue(pCode);

			#region 生産量
			// A missing hourly increment counts as 0, and the decrement below is treated the same
			// way.
			var hourlyIncrement = resource.HourlyIncrement ?? 0;
			var currentName = type.FormatCurrent();
			var currentValue = rep.GetCurrentIncrement((ParameterCode)type);
			// The delegate formats the current value with digit separators.
			yield return new AbilityContentModel(pCode, currentName, currentValue, value => value.ToSeparateString());
			yield return new AbilityContentModel(new AbilityDisplay(pCode.Ability(AbilityType.Value), hourlyIncrement, masters));
			#endregion

			#region 維持リソース
			var code = resource.Code;
			if (code.ResourceType == ResourceType.Food)
			{
				var hourlyDecrement = resource.HourlyDecrement ?? 0;
				// Upkeep is flagged negative only when it exceeds production. An increment of 100
				// with a decrement of 150 is flagged, while 150 and 150 is not.
				var isNegative = hourlyDecrement > hourlyIncrement;
				yield return new AbilityContentModel(ParameterCode.SoldierCost, type.FormatHourlyDecrement(), hourlyDecrement, value => value.FormatHourlyDecrementValue(), isNegative: isNegative);
			}
			#endregion

			#region 保管可能量
			// Capacity is looked up per resource by casting the type to the optional code.
			var capacity = _cityAbility.CreateAbilityDisplayForBoostedGainedValue(ParameterCode.ResourceCapacity.Ability(AbilityType.Value, (AbilityOptionalCode)type), true);
			yield return new AbilityContentModel(capacity);
			#endregion

			#region 略奪保護
			// Ore has its own protection entry. Every other resource uses one shared code whose
			// optional code combines Food, Stone, Wood and Coin.
			var protectionCode = resource.Code.ResourceType == ResourceType.Ore ?
				ParameterCode.ResourceProtection.Ability(AbilityType.Value, (AbilityOptionalCode)ResourceType.Ore) :
				ParameterCode.ResourceProtection.Ability(AbilityType.Value, (AbilityOptionalCode)(ResourceType.Food | ResourceType.Stone | ResourceType.Wood | ResourceType.Coin));
			var protection = _cityAbility.CreateAbilityDisplayForBoostedGainedValue(protectionCode, true);
			yield return new AbilityContentModel(protection);
			#endregion
		}
	}
}
