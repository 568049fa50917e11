/*
 * Shows a field boss's name and description with toggles for attack-related options, and writes
 * each toggle change straight into the shared OptionModel. StartInternal hides the same-type
 * search row, sets up data-context handling through OnStart, then fills the fixed localized
 * labels. Whenever a model is present, SetBindingThis copies the current option values onto the
 * toggles and subscribes handlers that write changes back, while SetName and SetDescription fill
 * the boss texts. The model reads and writes options through OptionModel and FieldModel instead of
 * holding its own copies, and it saves the client config when it is last detached.
 */
using System;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Models;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	[DataContextType(typeof(FieldBossMenuDialogModel))]
	public class FieldBossMenuDialog : DialogBase, IDataContextType
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _bossNameHeaderText;

		[SerializeField]
		private Text _bossDescriptionText;

		[SerializeField]
		private Text _settingHeaderText;

		[SerializeField]
		private SettingParameters _additionalAttackSettings;

		[SerializeField]
		private SettingParameters _energyAcquisitionUseSettings;

		[SerializeField]
		private SettingParameters _searchRecommendedSameTypeFieldBossSettings;

		[SerializeField]
		private CommonButton _closeButton;

		/// <summary>
		/// One settings row as laid out in the inspector: the row's container object, its
		/// description text and its toggle.
		/// </summary>
		[Serializable]
		private struct SettingParameters
		{
			public GameObject Container;

			public Text DescriptionText;

			public CommonToggle Toggle;
		}

		Type IDataContextType.DataContextType => typeof(FieldBossMenuDialogModel);

		public FieldBossMenuDialogModel ViewModel => (FieldBossMenuDialogModel)base.DataContext;

		private void OnStart()
		{
			// Handles a data context assigned after start; the block at the end of OnStart covers
			// one that was already set when the dialog started.
			this.DataContextChanged.Subscribe(delegate(object dc)
			{
				if (this.ViewModel != null)
				{
					SetBindingThis(this.ViewModel);
					this.SetName((this.ViewModel == null) ? null : this.ViewModel.Name);
					this.SetDescription((this.ViewModel == null) ? null : this.ViewModel.Description);
				}
			});
			// Only name and description changes reach the view here, and both texts are read again
			// from the model rather than taken from the event.
			base.SourcePropertyChangedEvent.Subscribe(delegate(WelneLio.UI.Controls.BindingTarget.EventPattern<System.ComponentModel.PropertyChangedEventArgs> value)
			{
				switch (value.EventArgs.PropertyName)
				{
				case "IsAdditionalAttackEnabled":
					break;
				case "IsAutoEnergyUse":
					break;
				case "Name":
					this.SetName((this.ViewModel == null) ? null : this.ViewModel.Name);
					break;
				case "Description":
					this.SetDescription((this.ViewModel == null) ? null : this.ViewModel.Description);
					break;
				}
			});
			if (this.ViewModel != null)
			{
				SetBindingThis(this.ViewModel);
				this.SetName((this.ViewModel == null) ? null : this.ViewModel.Name);
				this.SetDescription((this.ViewModel == null) ? null : this.ViewModel.Description);
			}
		}

		protected override void StartInternal()
		{
			// The search row starts hidden so that it stays hidden when no model is present;
			// SetBindingThis, reached through OnStart, shows it again when the field has a
			// required rank for it.
			this._searchRecommendedSameTypeFieldBossSettings.Container.SetActive(false);
			OnStart();
			this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ProfileDialog.MonsterSlain;
			this._settingHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.FieldBossAttackSettings;
			this._additionalAttackSettings.DescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.AddtionalAttackSettingDescription;
			this._additionalAttackSettings.Toggle.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.AddtionalAttackSetting;
			this._energyAcquisitionUseSettings.DescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.EnergyAcquisitionUseSettingDescription;
			this._energyAcquisitionUseSettings.Toggle.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.AutomaticEnergyAcquisitionUse;
			this._searchRecommendedSameTypeFieldBossSettings.DescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.SearchRecommendedSameTypeFieldBossSettingDescription;
			this._searchRecommendedSameTypeFieldBossSettings.Toggle.Label = I2.Loc.ScriptLocalization.TermDefinition_FieldBossDialog.SearchRecommendedSameTypeFieldBossSetting;
			this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;
		}

		/// <summary>
		/// Each toggle is given the model's current value before its IsOnChanged handler is
		/// subscribed, so that first assignment cannot be written back to the options through the
		/// new handler.
		/// </summary>
		private void SetBindingThis(FieldBossMenuDialogModel value)
		{
			base.DataContextDisposables.Add(this._closeButton.Click.Subscribe(() =>
			{
				base.Close();
			}));
			this._additionalAttackSettings.Toggle.IsOn = value.IsAdditionalAttackEnabled;
			base.DataContextDisposables.Add(this._additionalAttackSettings.Toggle.IsOnChanged.Subscribe(delegate(bool isOn)
			{
				value.IsAdditionalAttackEnabled = isOn;
			}));
			this._energyAcquisitionUseSettings.Toggle.IsOn = value.IsAutoEnergyUse;
			base.DataContextDisposables.Add(this._energyAcquisitionUseSettings.Toggle.IsOnChanged.Subscribe(delegate(bool isOn)
			{
				value.IsAutoEnergyUse = isOn;
			}));
			// The search row has three states: no required rank hides it; a required rank with a
			// VIP rank that is too low shows a disabled toggle with no write-back handler;
			// otherwise the toggle is enabled and bound like the other two.
			if (value.RequiredRankForSearchRecommendedSameTypeFieldBoss.HasValue)
			{
				this._searchRecommendedSameTypeFieldBossSettings.Container.SetActive(true);
				if (!value.LacksVipRankForSearchRecommendedSameTypeFieldBoss)
				{
					this._searchRecommendedSameTypeFieldBossSettings.Toggle.Interactable = true;
					this._searchRecommendedSameTypeFieldBossSettings.Toggle.IsOn = value.IsSearchRecommendedSameTypeFieldBossEnabled;
					base.DataContextDisposables.Add(this._searchRecommendedSameTypeFieldBossSettings.Toggle.IsOnChanged.Subscribe(delegate(bool isOn)
					{
						value.IsSearchRecommendedSameTypeFieldBossEnabled = isOn;
					}));
				}
				else
				{
					// In this branch IsOn is not assigned from the model, so the toggle keeps
					// whatever state it already had.
					this._searchRecommendedSameTypeFieldBossSettings.Toggle.Interactable = false;
				}
			}
			else
			{
				this._searchRecommendedSameTypeFieldBossSettings.Container.SetActive(false);
			}
		}

		private void SetName(string value)
		{
			this._bossNameHeaderText.text = value;
		}

		private void SetDescription(string value)
		{
			// Trailing line breaks are trimmed so the description text does not end in blank
			// lines; a null description leaves the text empty.
			this._bossDescriptionText.text = value?.TrimEnd('\r', '\n');
		}
	}
	/// <summary>
	/// Option properties pass reads and writes straight through to the option model, so a toggle
	/// change takes effect on the shared options at once. Name and Description are fixed when the
	/// model is built.
	/// </summary>
	public class FieldBossMenuDialogModel : AttachableBase
	{
		private readonly OptionModel _optionModel;
		private readonly FieldModel _fieldModel;

		public string Name { get; private set; }

		public string Description { get; private set; }

		public bool IsAdditionalAttackEnabled
		{
			get
			{
				return _optionModel.IsAdditionalAttackEnabled;
			}
			set
			{
				_optionModel.IsAdditionalAttackEnabled = value;
			}
		}

		public bool IsAutoEnergyUse
		{
			get
			{
				// Only Automatic reads as true, and any other use type shows the toggle as off.
				return _optionModel.EnergyAcquisitionItemUseType == EnergyAcquisitionItemUseType.Automatic;
			}
			set
			{
				// Setting true stores Automatic and false stores Manual, so turning the toggle off
				// always stores Manual whatever type was there before.
				_optionModel.EnergyAcquisitionItemUseType = (value ? EnergyAcquisitionItemUseType.Automatic : EnergyAcquisitionItemUseType.Manual);
			}
		}

		/// <summary>
		/// A null value means the same-type search option is not offered, and the dialog then hides
		/// its row.
		/// </summary>
		public int? RequiredRankForSearchRecommendedSameTypeFieldBoss => _fieldModel.RequiredRankForSearchRecommendedSameTypeFieldBoss;

		public bool LacksVipRankForSearchRecommendedSameTypeFieldBoss => _fieldModel.LacksVipRankForSearchRecommendedSameTypeFieldBoss;

		public bool IsSearchRecommendedSameTypeFieldBossEnabled
		{
			get
			{
				return _optionModel.IsSearchRecommendedSameTypeFieldBossEnabled;
			}
			set
			{
				_optionModel.IsSearchRecommendedSameTypeFieldBossEnabled = value;
			}
		}

		public FieldBossMenuDialogModel(OptionModel optionModel, FieldBoss boss, FieldModel fieldModel)
		{
			_optionModel = optionModel;
			_fieldModel = fieldModel;
			// Name and Description are read once from the boss master here, and this class has no
			// other setter for them.
			Name = boss.FieldBossMaster.Name;
			Description = boss.FieldBossMaster.Description;
		}

		/// <summary>
		/// Option changes made through the toggles are saved by SaveClientConfig when the last
		/// attachment is removed, not each time a toggle changes.
		/// </summary>
		protected override void OnLastDetaching()
		{
			_optionModel.SaveClientConfig();
		}
	}
}
