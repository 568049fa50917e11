/*
 * A modal dialog that asks the player to confirm an extra ability redraw on a piece of equipment.
 * It resolves to true on OK and closes with no explicit result on Cancel. The dialog fills its
 * widgets from SmithyAdditionalRedrawConfirmationDialogModel along three paths: once at start if a
 * model is present, again whenever DataContext is replaced, and per property when the source
 * raises a change. Static captions come from localization terms. The coin icons load
 * asynchronously without being awaited.
 */
using System;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using N = I2.Loc.ScriptLocalization.TermDefinition_Common;
using T = I2.Loc.ScriptLocalization.TermDefinition_SmithyRedrawConfirmationDialog;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyAdditionalRedrawConfirmationDialogModel))]
	public class SmithyAdditionalRedrawConfirmationDialog : ResultDialogBase<bool>, ResourceModel.IAssetConsumer
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Text _descriptionText;
		[SerializeField]
		private Text _equipmentNameText;
		[SerializeField]
		private EquipmentProperty _level;
		[SerializeField]
		private EquipmentProperty _grade;
		[SerializeField]
		private EquipmentProperty _part;
		[SerializeField]
		private Image _partIconImage;
		[SerializeField]
		private Text _abilityHeaderText;
		[SerializeField]
		private ListView _abilityListView;
		[SerializeField]
		private List<Image> _costIconImages;
		[SerializeField]
		private Text _currentCoinText;
		[SerializeField]
		private Text _resultCoinText;
		[SerializeField]
		private Text _cautionText;
		[SerializeField]
		private CommonButton _cancelButton;
		[SerializeField]
		private CommonButton _okButton;

		/// <summary>
		/// The DataContext is cast directly, so a context of another type throws here. A null
		/// context yields null.
		/// </summary>
		public SmithyAdditionalRedrawConfirmationDialogModel ViewModel
		{
			get { return (SmithyAdditionalRedrawConfirmationDialogModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				// A null context is skipped, so the previous values stay on screen.
				if (ViewModel == null) return;
				SetEquipment(ViewModel?.Equipment);
				SetCurrentCoin(ViewModel?.CurrentCoin ?? 0);
				SetResultCoin(ViewModel?.ResultCoin ?? 0);
				SetLacksToRedraw(ViewModel?.LacksToRedraw ?? false);
				SetAdditionalRedrawAbilityCandidates(ViewModel?.AdditionalRedrawAbilityCandidates);
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch(value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.Equipment):
						SetEquipment(ViewModel?.Equipment);
						break;
					case nameof(ViewModel.CurrentCoin):
						SetCurrentCoin(ViewModel?.CurrentCoin ?? 0);
						break;
					case nameof(ViewModel.ResultCoin):
						SetResultCoin(ViewModel?.ResultCoin ?? 0);
						break;
					// CautionText is deliberately ignored. The caution label keeps the localized
					// text set in StartInternal, and only its visibility follows LacksToRedraw.
					case nameof(ViewModel.CautionText):
						break;
					case nameof(ViewModel.LacksToRedraw):
						SetLacksToRedraw(ViewModel?.LacksToRedraw ?? false);
						break;
					case nameof(ViewModel.AdditionalRedrawAbilityCandidates):
						SetAdditionalRedrawAbilityCandidates(ViewModel?.AdditionalRedrawAbilityCandidates);
						break;
				}
			});
			if (ViewModel != null)
			{
				SetEquipment(ViewModel?.Equipment);
				SetCurrentCoin(ViewModel?.CurrentCoin ?? 0);
				SetResultCoin(ViewModel?.ResultCoin ?? 0);
				SetLacksToRedraw(ViewModel?.LacksToRedraw ?? false);
				SetAdditionalRedrawAbilityCandidates(ViewModel?.AdditionalRedrawAbilityCandidates);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			// Runs the subscriptions and the initial fill before the captions are written. The
			// captions do not depend on the model.
			OnStart();
			#region テキストの初期化
			_titleText.text = N.Confirm.InsertAutoSpacing(10);
			_descriptionText.text = T.DoYouWantToShuffleThisEquipmentAwakenAbility;
			_grade.Label.text = N.Grade;
			_level.Label.text = N.EquipmentLevel;
			_part.Label.text = N.EquipmentSlot;
			_abilityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyAdditionalRedrawInstanceAbilityConfirmDialog.CandidatesHeader;
			_cautionText.text = T.CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip;
			_cancelButton.Label = N.Cancel;
			_okButton.Label = T.Shuffle;
			#endregion
			// Cancel
			_cancelButton.Sound = SoundEffectNames.Cancel;
			Disposables.Add(_cancelButton.Click.Subscribe(_ =>
			{
				// Closing with no argument is the cancel path. Only OK closes with true.
				Close();
			}));
			// OK
			_okButton.Sound = SoundEffectNames.Ok;
			Disposables.Add(_okButton.Click.Subscribe(_ =>
			{
				Close(true);
			}));
			// [通貨アイコン]
			_costIconImages.ForEach(x =>
			{
				// Each cost icon starts its own icon load. Failures are not observed here.
				x.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget();
			});
		}

		private void SetEquipment(DataModels.Equipment value)
		{
			_equipmentNameText.text = value.Name;
			_grade.Value.text = value.Grade.FormatGrade();
			_level.Value.text = value.RequiredLevel.ToString();
			_part.Value.text = value.Part.Format();
			// The part icon load is started and not awaited, so the icon may appear after the text
			// fields.
			_partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), value.Part);
		}

		private void SetCurrentCoin(long value)
		{
			_currentCoinText.text = value.ToSeparateString();
		}

		private void SetResultCoin(long value)
		{
			_resultCoinText.text = value.ToSeparateString();
		}

		private void SetLacksToRedraw(bool value)
		{
			// The caution label is shown only when the equipment's required level is above the
			// player's level.
			_cautionText.gameObject.SetActive(value);
		}

		private void SetAdditionalRedrawAbilityCandidates(AbilityContentModel[] value)
		{
			_abilityListView.DataContext = value;
		}

		/// <summary>
		/// Serializable so the label and value Text pairs can be assigned in the inspector. The
		/// captions go into Label and the equipment data into Value.
		/// </summary>
		[System.Serializable]
		private struct EquipmentProperty
		{
			[SerializeField]
			private Text _label;
			[SerializeField]
			private Text _value;

			public Text Label
			{
				get { return _label; }
				set { _label = value; }
			}
			public Text Value
			{
				get { return _value; }
				set { _value = value; }
			}
		}
	}
}
