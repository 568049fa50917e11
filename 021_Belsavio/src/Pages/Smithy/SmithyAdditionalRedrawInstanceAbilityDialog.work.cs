/*
 * Drives the Unity view of the dialog that offers one more redraw of an equipment's instance
 * ability, and returns true only when a redraw was confirmed and carried out. StartInternal first
 * calls OnStart, which pushes the view model's values into the widgets and then keeps them in
 * sync. A newly assigned data context refreshes everything, while a named property-change event
 * refreshes only its matching part. SetBindingThis wires the buttons for each view model and ties
 * the subscriptions to DataContextDisposables. Confirming opens a modal confirmation, and only an
 * accepted confirmation runs the model's redraw and closes the dialog.
 */
using System;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using UniRx;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyAdditionalRedrawInstanceAbilityDialogModel))]
	public partial class SmithyAdditionalRedrawInstanceAbilityDialog : ResultDialogBase<bool>, IComposite,
		ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
	{
		#region SerializeFields
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _cautionText;

		[SerializeField]
		private Text _descriptionText;

		[SerializeField]
		private Text _requirementHeaderText;

		[SerializeField]
		private ListView _requirementContentListView;

		[SerializeField]
		private Image _costIconImage;

		[SerializeField]
		private Text _costText;

		[SerializeField]
		private Image _lackIconImage;

		[SerializeField]
		private CommonButton _acquisitionButton;

		[SerializeField]
		private Text _candidateAbilityHeaderText;

		[SerializeField]
		private Text _candidateAbilitySubHeaderText;

		[SerializeField]
		private ListView _candidateAbilityListView;

		[SerializeField]
		private CommonButton _closeButton;

		[SerializeField]
		private CommonButton _confirmationButton;
		#endregion

		public SmithyAdditionalRedrawInstanceAbilityDialog()
		{
		}

		Type IDataContextType.DataContextType
		{
			get { return typeof(SmithyAdditionalRedrawInstanceAbilityDialogModel); }
		}

		public SmithyAdditionalRedrawInstanceAbilityDialogModel ViewModel
		{
			get { return (SmithyAdditionalRedrawInstanceAbilityDialogModel)DataContext; }
		}

		private void OnStart()
		{
			// A newly assigned view model gets the same full refresh as the start-up path below; a
			// null context leaves the widgets as they were.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetBindingThis(ViewModel);
				SetRedrawInstanceAbilityInfo(ViewModel?.RedrawInstanceAbilityInfo);
				SetAdditionalRedrawAbilityCandidates(ViewModel?.AdditionalRedrawAbilityCandidates);
				SetItemSufficiencies(ViewModel?.ItemSufficiencies);
				// SetCost runs after SetRedrawInstanceAbilityInfo, so the cost text ends up as the
				// Cost property, while the cost colour and the lack indicators come from the info
				// object.
				SetCost(ViewModel?.Cost ?? 0);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					// Changes to Equipment, InstanceAbility and RedrawInstanceAbilityCandidates
					// are matched here but update nothing in this view.
					case "Equipment":
						break;
					case "RedrawInstanceAbilityInfo":
						SetRedrawInstanceAbilityInfo(ViewModel?.RedrawInstanceAbilityInfo);
						break;
					case "AdditionalRedrawAbilityCandidates":
						SetAdditionalRedrawAbilityCandidates(ViewModel?.AdditionalRedrawAbilityCandidates);
						break;
					case "ItemSufficiencies":
						SetItemSufficiencies(ViewModel?.ItemSufficiencies);
						break;
					case "Cost":
						SetCost(ViewModel?.Cost ?? 0);
						break;
					case "InstanceAbility":
						break;
					case "RedrawInstanceAbilityCandidates":
						break;
				}
			});

			// Handles a view model that is already set when the dialog starts.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetRedrawInstanceAbilityInfo(ViewModel?.RedrawInstanceAbilityInfo);
				SetAdditionalRedrawAbilityCandidates(ViewModel?.AdditionalRedrawAbilityCandidates);
				SetItemSufficiencies(ViewModel?.ItemSufficiencies);
				SetCost(ViewModel?.Cost ?? 0);
			}
		}

		protected override void StartInternal()
		{
			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_SmithyAdditionalRedrawInstanceAbilityDialog.Title;
			_descriptionText.text = ScriptLocalization.TermDefinition_SmithyAdditionalRedrawInstanceAbilityDialog.Description;
			_requirementHeaderText.text = ScriptLocalization.TermDefinition_Common.RequiredElements;

			_acquisitionButton.Label = ScriptLocalization.TermDefinition_Common.Gain;

			_candidateAbilityHeaderText.text = ScriptLocalization.TermDefinition_SmithyAdditionalRedrawInstanceAbilityDialog.CandidatesHeader;
			_candidateAbilitySubHeaderText.text = ScriptLocalization.TermDefinition_Common.IncreaseAmount;

			_confirmationButton.Label = ScriptLocalization.TermDefinition_SmithyAdditionalRedrawInstanceAbilityDialog.Confirm;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

			// The coin icon loads asynchronously and is not awaited, so the image may appear after
			// the rest of the dialog.
			_costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget();
		}

		/// <summary>
		/// Each handler captures the given view model, so clicks act on the model bound at this
		/// call rather than on whatever DataContext holds later.
		/// </summary>
		private void SetBindingThis(SmithyAdditionalRedrawInstanceAbilityDialogModel value)
		{
			_confirmationButton.Click.Subscribe(_ =>
			{
				ShowConfirmDialogIterator(value).StartCoroutine().FireAndForget();
			}).AddTo(DataContextDisposables);

			_closeButton.Click.Subscribe(_ =>
			{
				Close(false);
			}).AddTo(DataContextDisposables);

			_acquisitionButton.Click.Subscribe(_ =>
			{
				// Opens the resource dialog for the recipe's required cost; the button is shown
				// only while coin is short, as set in SetRedrawInstanceAbilityInfo.
				this.GetConsumableDialogManager().ShowResourceAsync(value.RedrawInstanceAbilityInfo.GetRequirementCost()).FireAndForget();
			}).AddTo(DataContextDisposables);

			_requirementContentListView.ItemClicked.Subscribe(item =>
			{
			}).AddTo(DataContextDisposables);
		}

		private void SetAdditionalRedrawAbilityCandidates(AbilityContentModel[] value)
		{
			_candidateAbilityListView.DataContext = value;
		}

		private void SetCost(int value)
		{
			_costText.text = value.ToSeparateString();
		}

		private void SetItemSufficiencies(ItemSufficiencyContentModel<DataModels.Material>[] value)
		{
			_requirementContentListView.DataContext = value;
		}

		private void SetRedrawInstanceAbilityInfo(RedrawInstanceAbilityInfo value)
		{
			// A null or empty caution string hides the caution label instead of showing a blank
			// line.
			var cautionText = value.Format();
			_cautionText.gameObject.SetActive(string.IsNullOrEmpty(cautionText) == false);
			_cautionText.text = cautionText;

			// The confirm button follows CanRedraw; a coin shortage separately turns the cost red
			// and shows the lack icon and the acquisition button.
			_confirmationButton.Interactable = value.CanRedraw;

			var lackConsumable = value.LacksCoin();
			_costText.color = lackConsumable ? ColorConstants.Red : ColorConstants.Black;
			// Whenever the info changes, this overwrites the text written by SetCost with the info
			// object's own cost.
			_costText.text = value.Cost.ToSeparateString();
			_lackIconImage.gameObject.SetActive(lackConsumable);
			_acquisitionButton.gameObject.SetActive(lackConsumable);
		}

		/// <summary>
		/// Redraws once more only when the confirmation is accepted, and then closes with true.
		/// </summary>
		private System.Collections.IEnumerator ShowConfirmDialogIterator(SmithyAdditionalRedrawInstanceAbilityDialogModel value)
		{
			// The confirmation is built from the equipment, cost and candidate list of the model
			// captured at binding time.
			var model = this.GetDataBagValue<DialogModelFactory>().CreateSmithyAdditionalRedrawConfirmation(value.Equipment, value.Cost, value.AdditionalRedrawAbilityCandidates);
			var confirmation = this.GetDialogGroup().ShowModalResultDialogAsync<bool>(model);
			yield return confirmation;
			// Declining leaves this dialog open and changes nothing.
			if (!confirmation.Result)
			{
				yield break;
			}
			// Close(true) runs only after the redraw task has been yielded on.
			yield return value.AdditionalRedrawInstanceAbilityAsync();
			Close(true);
		}
	}
}
