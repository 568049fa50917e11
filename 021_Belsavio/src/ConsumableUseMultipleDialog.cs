/*
 * A Unity dialog lets the player choose how many of one consumable to use, by typing, dragging a
 * slider or pressing plus and minus buttons, all bound to a ConsumableUseMultipleDialogModel. On
 * start it subscribes to data-context changes and to the model's property-change events, and
 * pushes Count, UsableCount and Content into the widgets. SetBindingThis wires the widgets the
 * other way, so each input writes the model's Count. The model then raises a change that comes
 * back through SetCount and refreshes every widget. The Use button runs the model's async
 * validator and closes with the count only if the result is true, while Cancel closes with 0.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Support.Unity;
using System;
using UniRx;

namespace Belsavio
{
	[WelneLio.DataContextType(typeof(ConsumableUseMultipleDialogModel))]
	public class ConsumableUseMultipleDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<long>,
		WelneLio.IDataContextType
	{
		#region Fields

		[UnityEngine.SerializeField]
		UnityEngine.UI.Text _titleText = null;

		[UnityEngine.SerializeField]
		UnityEngine.UI.Text _descriptionText = null;

		[UnityEngine.SerializeField]
		ContentControl _thumbnailContent = null;

		[UnityEngine.SerializeField]
		UnityEngine.UI.Text _nameText = null;

		[UnityEngine.SerializeField]
		UnityEngine.UI.Text _quantityLabelText = null;

		[UnityEngine.SerializeField]
		UnityEngine.UI.InputField _quantityInputField = null;

		[UnityEngine.SerializeField]
		UnityEngine.UI.Slider _quantitySlider = null;

		[UnityEngine.SerializeField]
		CommonButton _decreaseButton = null;

		[UnityEngine.SerializeField]
		CommonButton _increaseButton = null;

		/// <summary>
		/// Buttons are taken by position: index 0 is Cancel and index 1 is Use (see CancelButton
		/// and UseButton), so the list needs at least two entries.
		/// </summary>
		[UnityEngine.SerializeField]
		System.Collections.Generic.List<CommonButton> _buttons = null;

		[UnityEngine.SerializeField]
		ContentControl _consumableUseMultipleContent = null;

		#endregion Fields

		#region Properties

		/// <summary>
		/// ViewModel を取得します。
		/// </summary>
		public ConsumableUseMultipleDialogModel ViewModel
		{
			get { return (ConsumableUseMultipleDialogModel)DataContext; }
		}
		System.Type WelneLio.IDataContextType.DataContextType { get { return typeof(ConsumableUseMultipleDialogModel); } }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Subscribes first and then applies any ViewModel already set, so a context assigned
		/// before start is shown as well as one assigned later.
		/// </summary>
		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;

				// Rebinds widget events to the new model. Its subscriptions go into
				// DataContextDisposables.
				this.SetBindingThis(this.ViewModel);

				SetCount(this.ViewModel == null ? 0 : this.ViewModel.Count);
				SetUsableCount(this.ViewModel == null ? 0 : this.ViewModel.UsableCount);
				SetContent(this.ViewModel == null ? null : this.ViewModel.Content);
			});

			// Only Count, UsableCount and Content are handled here; notifications for any other
			// property name are ignored.
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ConsumableUseMultipleDialogModel.Count):
						SetCount(this.ViewModel == null ? 0 : this.ViewModel.Count);
						break;
					case nameof(ConsumableUseMultipleDialogModel.UsableCount):
						SetUsableCount(this.ViewModel == null ? 0 : this.ViewModel.UsableCount);
						break;
					case nameof(ConsumableUseMultipleDialogModel.Content):
						SetContent(this.ViewModel == null ? null : this.ViewModel.Content);
						break;
				}
			});

			if (ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);

				SetCount(this.ViewModel == null ? 0 : this.ViewModel.Count);
				SetUsableCount(this.ViewModel == null ? 0 : this.ViewModel.UsableCount);
				SetContent(this.ViewModel == null ? null : this.ViewModel.Content);
			}
		}

		CommonButton CancelButton { get { return _buttons[0]; } }
		CommonButton UseButton { get { return _buttons[1]; } }

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			// Titles and button labels come from I2 localization terms and are set once at start,
			// not per data context.
			this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseMultipleDialog.UseMultiple;
			this._descriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseMultipleDialog.PleaseSetNumberOfItemsToUse;
			this._quantityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseMultipleDialog.UseCount;
			this.CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
			this.UseButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseMultipleDialog.Use;
			this._quantityInputField.characterLimit = 10; // 9 + マイナス記号 = 10
		}

		/// <summary>
		/// Sets the name, the slider range and the thumbnail (quantity hidden) from the model, then
		/// subscribes every input widget. The slider maximum is set here before SetCount runs,
		/// because SetCount compares against it.
		/// </summary>
		void SetBindingThis(ConsumableUseMultipleDialogModel data)
		{
			this.SetName(data.Consumable.ConsumableMaster.Info.Name);
			this.SetMaxQuantity(data.UsableCount);
			this.SetThumbnail(new Common.Thumbnail.ConsumableThumbnailContentModel(data.Consumable, DataModels.QuantityDisplayMode.Hidden));


			// The validator receives the current Count. The dialog closes with that count only
			// when the task yields true; on false it stays open. The task is fired and not
			// awaited.
			this.DataContextDisposables.Add(
				this.UseButton.Click.Subscribe(x =>
					this.ViewModel.ValidateAsync().OnSuccess(t =>
						{
							if (t)
							{
								this.Close(data.Count);
							}
						}).FireAndForget()
					));

			// Cancel closes with 0 as its result.
			this.DataContextDisposables.Add(
				this.CancelButton.Click.Subscribe(x => { this.Close(0); }));

			this.DataContextDisposables.Add(this._quantityInputField.onEndEdit.AsObservable().Subscribe(_ =>
			{
				// Typed text is committed only when editing ends, not per keystroke. The current
				// count is passed to ParseInt together with the field.
				data.Count = _quantityInputField.ParseInt((int)data.Count);
			}));

			this.DataContextDisposables.Add(this._quantitySlider.onValueChanged.AsObservable().Subscribe(value =>
			{
				// The slider's float value is truncated to long. Its range is 0..UsableCount, as
				// set by SetMaxQuantity.
				data.Count = (long)value;
			}));

			this.DataContextDisposables.Add(this._increaseButton.Click.Subscribe(() =>
			{
				// Plus and minus change Count by one with no bound check here. SetCount disables
				// each button at the slider's ends, and the model's AdjustCount lowers any count
				// above UsableCount.
				data.Count++;
			}));

			this.DataContextDisposables.Add(this._decreaseButton.Click.Subscribe(() =>
			{
				data.Count--;
			}));
		}

		/// <summary>
		/// When the usable count reaches 0 the dialog closes with no result argument. The slider
		/// maximum is still updated afterwards.
		/// </summary>
		void SetUsableCount(long value)
		{
			if (value == 0)
			{
				this.Close();
			}

			SetMaxQuantity(value);
		}

		/// <summary>
		/// Setting the slider value can raise onValueChanged, which writes the same count back to
		/// the model.
		/// </summary>
		void SetCount(long value)
		{
			this._quantityInputField.text = value.ToString();
			this._quantitySlider.value = value;
			// Use is disabled at a count of 0.
			this.UseButton.Interactable = value != 0;

			// Example: with maxValue 5 and value 5, increase is disabled and decrease enabled.
			// With value 0, only increase is enabled.
			this._increaseButton.Interactable = value < this._quantitySlider.maxValue;
			this._decreaseButton.Interactable = value > this._quantitySlider.minValue;
		}

		void SetThumbnail(Common.Thumbnail.ConsumableThumbnailContentModel value)
		{
			this._thumbnailContent.DataContext = value;
		}

		void SetName(string value)
		{
			_nameText.text = value;
		}

		void SetMaxQuantity(long value)
		{
			// The minimum is always 0, so 0 is a reachable count on the slider.
			this._quantitySlider.minValue = 0;
			this._quantitySlider.maxValue = value;
		}

		void SetContent(ConsumableUseMultipleContentModelBase value)
		{
			// The kind-specific content panel, for example energy, is driven by its own model
			// through this control.
			this._consumableUseMultipleContent.DataContext = value;
		}

		#endregion Methods
	}
}
