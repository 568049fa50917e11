/*
 * A filter dialog where the user picks one hero ability type and any number of abilities. Search
 * closes with a HeroAbilityFilterCondition built from the selection, and close returns the default
 * value. StartInternal sets the labels and then OnStart binds the model. The widgets are filled at
 * once if a model exists, again whenever the data context changes, and one at a time when the
 * model raises a property change. Clicks change the model's toggle models directly and then call
 * the model's UpdateAbilities.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Pages.ChargeCoinShop
{
	[DataContextType(typeof(ChargeCoinShopHeroAbilityFilterDialogModel))]
	public class ChargeCoinShopHeroAbilityFilterDialog : ResultDialogBase<HeroAbilityFilterCondition>, IDataContextType
	{
		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(ChargeCoinShopHeroAbilityFilterDialogModel);
			}
		}



		public ChargeCoinShopHeroAbilityFilterDialogModel ViewModel
		{
			get
			{
				return (ChargeCoinShopHeroAbilityFilterDialogModel)base.DataContext;
			}
		}



		private void OnStart()
		{
			this.DataContextChanged.Subscribe<object>(delegate(object dc)
			{
				if (this.ViewModel == null)
				{
					return;
				}
				this.SetBindingThis(this.ViewModel);
				this.SetIsSearchButtonEnabled(this.ViewModel != null && this.ViewModel.IsSearchButtonEnabled);
				this.SetHeroAbilityTypeToggleContentModels((this.ViewModel == null) ? null : this.ViewModel.HeroAbilityTypeToggleContentModels);
				this.SetAbilityModels((this.ViewModel == null) ? null : this.ViewModel.AbilityModels);
			});
			// Refreshes only the widget tied to the changed property. "SelectedAbilityType" is
			// matched but updates nothing, and any other name is ignored.
			base.SourcePropertyChangedEvent.Subscribe(delegate(EventPattern<PropertyChangedEventArgs> value)
			{
				switch (value.EventArgs.PropertyName)
				{
				case "IsSearchButtonEnabled":
					this.SetIsSearchButtonEnabled(this.ViewModel != null && this.ViewModel.IsSearchButtonEnabled);
					break;
				case "HeroAbilityTypeToggleContentModels":
					this.SetHeroAbilityTypeToggleContentModels((this.ViewModel == null) ? null : this.ViewModel.HeroAbilityTypeToggleContentModels);
					break;
				case "AbilityModels":
					this.SetAbilityModels((this.ViewModel == null) ? null : this.ViewModel.AbilityModels);
					break;
				case "SelectedAbilityType":
					break;
				}
			});
			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				this.SetIsSearchButtonEnabled(this.ViewModel != null && this.ViewModel.IsSearchButtonEnabled);
				this.SetHeroAbilityTypeToggleContentModels((this.ViewModel == null) ? null : this.ViewModel.HeroAbilityTypeToggleContentModels);
				this.SetAbilityModels((this.ViewModel == null) ? null : this.ViewModel.AbilityModels);
			}
		}



		protected override void StartInternal()
		{
			// The base start runs first and OnStart runs last, after the labels are in place.
			base.StartInternal();
			this._titleText.text = ScriptLocalization.TermDefinition_ChargeCoinShopFilterHeroAbilitiesDialog.Title;
			this._heroAbilityTypeHeaderText.text = ScriptLocalization.TermDefinition_Common.SearchTarget;
			this._abilityHeaderText.text = ScriptLocalization.TermDefinition.Ability;
			this._searchButton.Label = ScriptLocalization.TermDefinition.Search;
			this._resetButton.Label = ScriptLocalization.TermDefinition_Common.SetDefault;
			this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			this._searchButton.Sound = SoundEffectNames.Ok;
			this._closeButton.Sound = SoundEffectNames.Cancel;
			this.OnStart();
		}



		private void SetBindingThis(ChargeCoinShopHeroAbilityFilterDialogModel value)
		{
			// A type click is ignored when the toggle is disabled or already selected, so clicking
			// the current type never clears it. Otherwise the toggle is marked selected, the model
			// switches to that type, and UpdateAbilities is called.
			base.DataContextDisposables.Add(ItemEventExtensions.Subscribe<ChargeCoinShopHeroAbilityToggleContentModel>(this._heroAbilityTypeContentListView.ItemClicked, delegate(ChargeCoinShopHeroAbilityToggleContentModel cm)
			{
				if (!cm.IsEnabled || cm.IsSelected)
				{
					return;
				}
				cm.IsSelected = true;
				value.SwitchToggle(cm.HeroAbilityType);
				value.UpdateAbilities();
			}));
			base.DataContextDisposables.Add(this._searchButton.Click.Subscribe(delegate()
			{
				// The condition gets the selected type and a LINQ query yielding the
				// AbilityDisplay of each ability toggle with IsSelected set. Result is stored
				// before Close receives it.
				base.Result = new HeroAbilityFilterCondition(value.SelectedAbilityType, from a in value.AbilityModels
				where a.IsSelected
				select a.AbilityDisplay);
				base.Close(base.Result);
			}));
			base.DataContextDisposables.Add(this._resetButton.Click.Subscribe(delegate()
			{
				// Reset selects only the CoreAbility type, clears every ability toggle, and then
				// calls UpdateAbilities, as a type click does.
				foreach (ChargeCoinShopHeroAbilityToggleContentModel chargeCoinShopHeroAbilityToggleContentModel in value.HeroAbilityTypeToggleContentModels)
				{
					chargeCoinShopHeroAbilityToggleContentModel.IsSelected = (chargeCoinShopHeroAbilityToggleContentModel.HeroAbilityType == HeroAbilityType.CoreAbility);
				}
				foreach (AbilityToggleContentModel abilityToggleContentModel in value.AbilityModels)
				{
					abilityToggleContentModel.IsSelected = false;
				}
				value.UpdateAbilities();
			}));
			base.DataContextDisposables.Add(this._closeButton.Click.Subscribe(delegate()
			{
				// Passes default(HeroAbilityFilterCondition) rather than a condition built from
				// the selection.
				base.Close(default(HeroAbilityFilterCondition));
			}));
		}



		/// <summary>
		/// The search button follows the model's IsSearchButtonEnabled, and it is disabled when
		/// there is no model.
		/// </summary>
		private void SetIsSearchButtonEnabled(bool value)
		{
			this._searchButton.Interactable = value;
		}



		private void SetHeroAbilityTypeToggleContentModels(ChargeCoinShopHeroAbilityToggleContentModel[] value)
		{
			this._heroAbilityTypeContentListView.DataContext = value;
		}



		private void SetAbilityModels(AbilityToggleContentModel[] value)
		{
			this._abilityContentGridView.DataContext = value;
		}



		[SerializeField]
		private Text _titleText;



		[SerializeField]
		private Text _heroAbilityTypeHeaderText;



		[SerializeField]
		private ListView _heroAbilityTypeContentListView;



		[SerializeField]
		private UniformGridLayoutGroup _abilityLayoutGroup;



		[SerializeField]
		private Text _abilityHeaderText;



		[SerializeField]
		private VirtualizingGridListView _abilityContentGridView;



		[SerializeField]
		private CommonButton _searchButton;



		[SerializeField]
		private CommonButton _resetButton;



		[SerializeField]
		private CommonButton _closeButton;
	}
}
