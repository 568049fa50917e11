/*
 * A dialog for choosing how many soldiers to create. It shows the soldier's icons, creation time,
 * hourly food outgo, required resources and instant-completion price, and closes with a
 * SoldierCreateResult. OnStart pushes every model property into the UI in three cases: at start,
 * on each data context change and on each named property change. SetBindingThis then wires the
 * slider and input field back to the model's Quantity and wires both footer buttons to
 * CreationIterator. That coroutine either opens the shortening dialog for a creation already
 * running, or takes the user through the deficiency and gold confirmations before closing with the
 * slider's quantity.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Soldier
{
	[DataContextType(typeof(SoldierCreationDialogModel))]
	public partial class SoldierCreationDialog : ResultDialogBase<SoldierCreationDialogModel.SoldierCreateResult>, IComposite, IDataContextType, ICommonSuppressibleDialogUser, IGoldConsumptionDialogUser, IAssetConsumer, IConsumableDialogUser
	{
		#region variable

		[SerializeField] Text _titleText;
		[SerializeField] Image _typeImage;
		[SerializeField] Image _tierImage;
		[SerializeField] Text _messageText;
		[SerializeField] RawImage _thumbnailRawImage;
		[SerializeField] Text _quantityText;
		/// <summary>
		/// Expects at least three entries: index 0 holds the time label, 1 the food consumption
		/// label and 2 the required-resources label.
		/// </summary>
		[SerializeField] List<Text> _labelTexts;
		[SerializeField] Text _timeText;
		[SerializeField] GameObject _outgoGroup;
		[SerializeField] Text _outgoText;
		[SerializeField] ListView _resourceListView;
		[SerializeField] InputField _quantityInputField;
		[SerializeField] Slider _quantitySlider;
		[SerializeField] Text _quantityMaxText;
		[SerializeField] Text _warningText;
		[SerializeField] Text _instantlyText;
		[SerializeField] CommonButton _closeButton;
		/// <summary>
		/// Index 0 is the normal execute button and index 1 the instant one, so the list needs at
		/// least two entries.
		/// </summary>
		[SerializeField] List<CommonButton> _footerButtons;

		#endregion

		#region IDataContextType

		Type IDataContextType.DataContextType
		{
			get { return typeof(SoldierCreationDialogModel); }
		}


		public SoldierCreationDialogModel ViewModel
		{
			get
			{
				return (SoldierCreationDialogModel)this.DataContext;
			}
		}


		#endregion

		#region   MVVM-bindings

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;
				this.SetBindingThis(ViewModel);
				this.SetMaxQuantity(this.ViewModel == null ? 0 : this.ViewModel.MaxQuantity);
				this.SetMaxQuantityText(this.ViewModel?.MaxQuantityText);
				this.SetFreeQuantity(this.ViewModel == null ? 0 : this.ViewModel.FreeQuantity);
				this.SetTroops(this.ViewModel == null ? default(Troops) : this.ViewModel.Troops);
				this.SetWarningText(this.ViewModel?.WarningText);
				this.SetCanCreate(this.ViewModel == null ? false : this.ViewModel.CanCreate);
				this.SetIsDefenseSoldier(this.ViewModel == null ? false : this.ViewModel.IsDefenseSoldier);
				this.SetResources(this.ViewModel == null ? null : this.ViewModel.Resources);
				this.SetCreation(this.ViewModel?.Creation);
				// Quantity is applied after max and free quantity, so the slider's range is
				// already in place when its value is set; Unity's Slider clamps value into
				// minValue..maxValue.
				this.SetQuantity(this.ViewModel == null ? 0 : this.ViewModel.Quantity);
			});
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "MaxQuantity":
						this.SetMaxQuantity(this.ViewModel == null ? 0 : this.ViewModel.MaxQuantity);
						break;
					case "MaxQuantityText":
						this.SetMaxQuantityText(this.ViewModel?.MaxQuantityText);
						break;
					case "FreeQuantity":
						this.SetFreeQuantity(this.ViewModel == null ? 0 : this.ViewModel.FreeQuantity);
						break;
					case "Troops":
						this.SetTroops(this.ViewModel == null ? default(Troops) : this.ViewModel.Troops);
						break;
					case "WarningText":
						this.SetWarningText(this.ViewModel?.WarningText);
						break;
					case "CanCreate":
						this.SetCanCreate(this.ViewModel == null ? false : this.ViewModel.CanCreate);
						break;
					case "IsDefenseSoldier":
						this.SetIsDefenseSoldier(this.ViewModel == null ? false : this.ViewModel.IsDefenseSoldier);
						break;
					case "Resources":
						this.SetResources(this.ViewModel == null ? null : this.ViewModel.Resources);
						break;
					case "Creation":
						this.SetCreation(this.ViewModel?.Creation);
						break;
					case "Quantity":
						this.SetQuantity(this.ViewModel == null ? 0 : this.ViewModel.Quantity);
						break;
				}
			});
			// Handles a model that was already assigned before these subscriptions existed, in the
			// same order as the change handler.
			if (ViewModel != null)
			{
				this.SetBindingThis(ViewModel);
				this.SetMaxQuantity(this.ViewModel == null ? 0 : this.ViewModel.MaxQuantity);
				this.SetMaxQuantityText(this.ViewModel?.MaxQuantityText);
				this.SetFreeQuantity(this.ViewModel == null ? 0 : this.ViewModel.FreeQuantity);
				this.SetTroops(this.ViewModel == null ? default(Troops) : this.ViewModel.Troops);
				this.SetWarningText(this.ViewModel?.WarningText);
				this.SetCanCreate(this.ViewModel == null ? false : this.ViewModel.CanCreate);
				this.SetIsDefenseSoldier(this.ViewModel == null ? false : this.ViewModel.IsDefenseSoldier);
				this.SetResources(this.ViewModel == null ? null : this.ViewModel.Resources);
				this.SetCreation(this.ViewModel?.Creation);
				this.SetQuantity(this.ViewModel == null ? 0 : this.ViewModel.Quantity);
			}
		}

		#endregion	//  MVVM-bindings


		#region   Properties

		CommonButton ExecuteButton
		{
			get { return _footerButtons[0]; }
		}

		CommonButton ExecuteInstantlyButton
		{
			get { return _footerButtons[1]; }
		}

		#endregion	//  Properties

		#region Setup

		protected override void StartInternal()
		{
			// Bindings run before the slider is set to whole numbers and the input field is
			// initialized.
			this.OnStart();

			_quantitySlider.wholeNumbers = true;
			_quantityInputField.InitializeIngeterNumber(7);
			ExecuteInstantlyButton.Label = ScriptLocalization.TermDefinition_Common.InstantCompletion;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

			ExecuteButton.Name = "ExecuteButton";
			var quantityInputGroup = _quantitySlider.transform.parent.gameObject.AddComponent<DramaFocusUIView>();
			quantityInputGroup.Name = "QuantityInputGroup";
			var resourceGroup = _resourceListView.gameObject.AddComponent<DramaFocusUIView>();
			resourceGroup.Name = "ResourceGroup";
			var soldierCreationSlider = _quantitySlider.targetGraphic.gameObject.AddComponent<DramaFocusUIView>();
			soldierCreationSlider.Name = "SoldierCreationSlider";
			ExecuteButton.Sound = SoundEffectNames.Ok;
			ExecuteInstantlyButton.Sound = SoundEffectNames.Ok;
			_closeButton.Sound = SoundEffectNames.Cancel;
			// Closing needs no model, so this subscription is made once here rather than in
			// SetBindingThis.
			Disposables.Add(_closeButton.Click.Subscribe(_ => this.Close()));
		}

		private void SetBindingThis(SoldierCreationDialogModel value)
		{
			// Requires value.Creation and its Master to be non-null; the master's type supplies
			// the job and group names used in every label below.
			var creation = value.Creation;
			var type = creation.Master.Type;
			var groupName = type.FormatGroupName();
			var creationJobName = type.FormatCreationJobName();

			_messageText.text = string.Format(ScriptLocalization.TermDefinition_SoldierCreationDialog.PleaseSetCountToFormat, creationJobName, groupName);

			_labelTexts[0].text = string.Format(ScriptLocalization.TermDefinition_SoldierCreationDialog.TimeFormat, creationJobName);
			_labelTexts[1].text = ScriptLocalization.TermDefinition_Common.FoodConsumption;
			_labelTexts[2].text = string.Format(ScriptLocalization.TermDefinition_SoldierCreationDialog.ResourcesRequiredToFormat, creationJobName);
			ExecuteButton.Label = string.Format(ScriptLocalization.TermDefinition_SoldierCreationDialog.StartFormat, creationJobName);

			{
				// The slider is set before its change subscription exists, so this initial
				// assignment is not written back to the model.
				_quantitySlider.value = value.Quantity;
				// The slider's float value is cast to long. The input field falls back to 0 when
				// its text does not parse, so an entry like "abc" sets Quantity to 0.
				DataContextDisposables.Add(_quantitySlider.onValueChanged.AsObservable().Subscribe(_ => value.Quantity = (long)_quantitySlider.value));
				DataContextDisposables.Add(_quantityInputField.OnEndEditAsObservable().Subscribe(_ => value.Quantity = _quantityInputField.ParseInt(0)));
			}

			DataContextDisposables.Add(this.ExecuteButton.Click.Subscribe(_ => CreationAsync(value, SoldierCreationDialogModel.SoldierCreateResult.MenuType.Execute).FireAndForget()));
			DataContextDisposables.Add(this.ExecuteInstantlyButton.Click.Subscribe(_ => CreationAsync(value, SoldierCreationDialogModel.SoldierCreateResult.MenuType.ExecuteInstantly).FireAndForget()));
		}

		private void SetCreation(SoldierCreation value)
		{
			var master = value.Master;
			_titleText.text = string.Format(ScriptLocalization.TermDefinition_SoldierCreationDialog.SoldierCreationFormat, master.Name, master.Type.FormatCreationJobName());
			// The three image loads run without being awaited, so the icons can appear after the
			// text has been set.
			_typeImage.SetSoldierTypeIconAsync(this.GetAssetManager(), master.Type).FireAndForget();
			_tierImage.SetSoldierTierIconAsync(this.GetAssetManager(), master.Tier).FireAndForget();
			_thumbnailRawImage.SetSoldierTextureAsync(this.GetAssetManager(), master.ImageId).FireAndForget();
			_quantityText.text = string.Format(ScriptLocalization.TermDefinition_SoldierCreationDialog.CurrentSoldierFormat, value.Quantity.ToSeparateString(), master.Type.FormatUnitNotation());
		}

		private void SetMaxQuantity(int value)
		{
			_quantitySlider.maxValue = value;
		}

		private void SetMaxQuantityText(string value)
		{
			_quantityMaxText.text = value;
		}

		private void SetFreeQuantity(long value)
		{
			// Math.Min caps the minimum at 1. A free quantity of 5 gives a minimum of 1, a free
			// quantity of 0 gives 0, and a negative value would give a negative minimum.
			_quantitySlider.minValue = Math.Min(1, (int)value);
		}

		private void SetQuantity(long value)
		{
			_quantitySlider.value = value;
			_quantityInputField.text = value.ToString();
		}

		private void SetTroops(Troops value)
		{
			var second = value.GetCreationSeconds();
			// Creation seconds become a TimeSpan for display; the hourly outgo is converted to
			// long before formatting.
			_timeText.text = TimeSpan.FromSeconds(second).Format();
			var outgo = value.GetHourlyOutgo();
			_outgoText.text = ((long)outgo).FormatHourlyDecrementValue();
			_instantlyText.text = value.CreationInstantlyPrice.ToSeparateString();
		}

		private void SetResources(IList value)
		{
			_resourceListView.DataContext = value;
		}

		private void SetWarningText(string value)
		{
			_warningText.text = value;
		}

		private void SetCanCreate(bool value)
		{
			// One CanCreate flag enables or disables both execute buttons together.
			ExecuteButton.Interactable = value;
			ExecuteInstantlyButton.Interactable = value;
		}

		private void SetIsDefenseSoldier(bool value)
		{
			// Defense soldiers hide the outgo group, so their food outgo is never shown.
			_outgoGroup.SetActive(!value);
		}

		#endregion	//Setup

		#region Event

		private SoldierCreationDialogModel.SoldierCreateResult CreateSoldierResult(SoldierCreationDialogModel model, SoldierCreationDialogModel.SoldierCreateResult.MenuType type)
		{
			// The count is read from the slider, not from the model's Quantity, so the slider's
			// clamping decides the quantity in the result.
			return new SoldierCreationDialogModel.SoldierCreateResult(type, model.Creation.New((long)this._quantitySlider.value));
		}

		private Task CreationAsync(SoldierCreationDialogModel model, SoldierCreationDialogModel.SoldierCreateResult.MenuType type)
		{
			// Runs the coroutine as a Task so that click handlers can fire and forget it.
			return TaskHelper.StartCoroutine(this.CreationIterator(model, type), null);
		}

		/// <summary>
		/// The shortening dialog of the creation already running; this dialog stays open.
		/// </summary>
		private IEnumerator ShowShorteningDialogIterator(SoldierCreationDialogModel model)
		{
			yield return this.GetConsumableDialogManager().ShowShorteningAsync(model.JobContentModel.Job, CancelOnDestroy);
		}

		private IEnumerator CreationIterator(SoldierCreationDialogModel model, SoldierCreationDialogModel.SoldierCreateResult.MenuType type)
		{
			// When a creation is already running, only the shortening dialog opens and this dialog
			// stays open without a result.
			if (model.Validation == SoldierCreationDialogModel.SoldierCreateValidation.AlreadyInCreating)
			{
				yield return this.ShowShorteningDialogIterator(model);
				yield break;
			}


			if (model.IsDeficient())
			{
				//電力・食料が不足してる場合通知
				var dialog = this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.SoldierCreationIsDeficient, ScriptLocalization.TermDefinition_SoldierCreationDialog.SolidersConsumeMoreFoodThanFoodProductionAreYouOk);
				yield return dialog;
				bool result;
				result = dialog.Result;
				// Declining the warning ends the coroutine and leaves the dialog open.
				if (!result)
				{
					yield break;
				}
			}

			// Only instant execution asks for confirmation of the gold price; normal execution
			// skips straight to closing.
			if (type == SoldierCreationDialogModel.SoldierCreateResult.MenuType.ExecuteInstantly)
			{
				var task = this.ConfirmGoldConsumptionAsync(model.Troops.CreationInstantlyPrice);
				yield return task;
				if (!task.Result)
				{
					yield break;
				}
			}

			// Reached only after every confirmation that applies has passed; closing hands the
			// result, with the chosen menu type, to whoever is awaiting this dialog.
			this.Close(this.CreateSoldierResult(model, type));
		}

		#endregion
	}
}
