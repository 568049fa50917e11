/*
 * Shows an enhancer combination in the smithy: the base enhancer, the one it combines into, their
 * abilities side by side and the required items. Invalidate rebuilds all four bindable lists from
 * the smithy's stackables for a given enhancer id. CombineEnhancerAsync sends the combination for
 * the group's equipment. The selected enhancer id lives on the shared group model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using Belsavio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
	public class SmithyCombineEnhancerViewModel : BindableBase
	{
		private readonly SmithyCombineEnhancerGroupModel _groupModel;
		private readonly Models.SmithyModel _smithy;

		private EnhancerCombinationInfo _combinationInfo;
		public EnhancerCombinationInfo CombinationInfo {
			get { return _combinationInfo; }
			private set { this.SetProperty(ref _combinationInfo, value); }
		}
		
		private IList<SmithyCombineEnhancerContentModel> _contentModels;
		public IList<SmithyCombineEnhancerContentModel> ContentModels {
			get { return _contentModels; }
			private set { this.SetProperty(ref _contentModels, value); }
		}

		private IEnumerable<ItemSufficiencyContentModel<DataModels.Enhancer>> _requiredContentModels;
		public IEnumerable<ItemSufficiencyContentModel<DataModels.Enhancer>> RequiredContentModels {
			get { return _requiredContentModels; }
			private set { this.SetProperty(ref _requiredContentModels, value); }
		}

		private IEnumerable<SmithyCombineEnhancerAbilityContentModel> _abilities;
		public IEnumerable<SmithyCombineEnhancerAbilityContentModel> Abilities {
			get { return _abilities; }
			private set { this.SetProperty(ref _abilities, value); }
		}

		internal int? SelectedEnhancerId
		{
			get { return _groupModel.SelectedEnhancerId; }
			set { _groupModel.SelectedEnhancerId = value; }
		}

		private bool _isEquiped;
		public bool IsEquiped
		{
			get { return _isEquiped; }
			private set { this.SetProperty(ref _isEquiped, value); }
		}

		public SmithyCombineEnhancerViewModel(
			SmithyCombineEnhancerGroupModel groupModel,
			Models.SmithyModel smithy,
			int enhancerId,
			bool isEquipped)
		{
			_groupModel = groupModel;
			_smithy = smithy;
			// Set before Invalidate, because the combine info it builds is computed from
			// IsEquiped.
			IsEquiped = isEquipped;
			Invalidate(enhancerId);
		}

		public void Invalidate(int enhancerId)
		{
			CombinationInfo = _smithy.Stackables.GetEnhancerOrDummy(enhancerId).GetCombineInfo(IsEquiped);
			var baseEn = CombinationInfo.BaseItem;
			// The combined enhancer is looked up only when combining is possible; otherwise it
			// stays null.
			var combinedEn = CombinationInfo.CanCombine
				? _smithy.Stackables.GetEnhancerOrDummy(CombinationInfo.CombinedItem.Id)
				: null;
			var baseContentModel = new SmithyCombineEnhancerContentModel(baseEn, true);
			var combinedContentModel = new SmithyCombineEnhancerContentModel(combinedEn, false);
			// Always two entries, the second wrapping null when there is no combined enhancer, so
			// index 1 is always the combined slot.
			ContentModels = new[] {baseContentModel, combinedContentModel};

			// The ability codes shown are the keys of the base abilities, joined with the combined
			// enhancer's through the + operator of the ability collection when there is one.
			var abilities = (combinedEn != null)
				? baseEn.Abilities + combinedEn.Abilities
				: baseEn.Abilities;

			var abilityViewCodes = abilities.Keys;

			Abilities = ToAbilityContentModels(baseEn, combinedEn, abilityViewCodes);
			RequiredContentModels = CombinationInfo.CreateRequiredContentModels(false).ToArray();
		}
		
		private IEnumerable<SmithyCombineEnhancerAbilityContentModel> ToAbilityContentModels(
			DataModels.Enhancer en,
			DataModels.Enhancer combinedEn,
			IEnumerable<AbilityCode> viewCode)
		{
			return viewCode
				.Select(code => {
					var first = en.CreateAbilityDisplay(code);
					var second = (combinedEn != null)
						? combinedEn.CreateAbilityDisplay(code)
						: null;
					return new SmithyCombineEnhancerAbilityContentModel(first, second);
				})
				.ToIndexedArray();
		}

		public Task CombineEnhancerAsync(DataModels.Enhancer enhancer)
		{
			return _smithy.CombineEnhancerAsync(enhancer, _groupModel.EquipmentId);
		}
	}
}
