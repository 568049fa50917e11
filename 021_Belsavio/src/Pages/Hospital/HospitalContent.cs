/*
 * Shows one wounded-soldier row of the hospital page and keeps its quantity slider and input field
 * in step with a HospitalContentModel. StartInternal sets both controls to zero and then runs
 * OnStart, which subscribes to data-context and view-model property changes before applying the
 * current model once. Edits from either control are written back to SelectedQuantity. The model's
 * change notification then drives SetSelectedQuantity, which pushes the value into both controls.
 * SetWoundedSoldier hides the row when its soldier quantity is zero, and otherwise fills in the
 * name, the icons and the slider maximum.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Slider = UnityEngine.UI.Slider;

namespace Belsavio.Pages.Hospital
{
	[DataContextType(typeof(HospitalContentModel))]
	public class HospitalContent : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private Image _thumbnailImage;

		[SerializeField]
		private Image _typeImage;

		[SerializeField]
		private Image _tierImage;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Image _quantityIconImage;

		[SerializeField]
		private Text _quantityMaxText;

		[SerializeField]
		private Slider _quantitySlider;

		[SerializeField]
		private InputField _quantityInputField;

		Type IDataContextType.DataContextType => typeof(HospitalContentModel);

		public HospitalContentModel ViewModel
		{
			get { return (HospitalContentModel)this.DataContext; }
		}

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc => OnDataContextChanged());
			this.SourcePropertyChangedEvent.Subscribe(value => OnViewModelPropertyChanged(value.EventArgs.PropertyName));
			OnDataContextChanged();
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			// Before any model is bound, both controls start at zero, the slider moves in whole
			// steps and the field is limited to eight digits.
			var quantity = 0;
			this._quantityInputField.text = quantity.ToString();
			this._quantityInputField.InitializeIngeterNumber(DigitsConstraint.Placement8Digits);
			this._quantitySlider.wholeNumbers = true;
			this._quantitySlider.minValue = quantity;
			this._quantitySlider.value = quantity;
			// OnStart runs last so that the first binding finds the controls already configured.
			this.OnStart();
		}

		private void SetBindingThis(HospitalContentModel value)
		{
			this.SetSelectedQuantity(value.SelectedQuantity);

			this.DataContextDisposables.Add(this._quantityInputField.onEndEdit.AsObservable().Subscribe(_ =>
			{
				// Text that does not parse as a number falls back to 0.
				value.SelectedQuantity = _quantityInputField.ParseInt(0);
			}));

			this.DataContextDisposables.Add(this._quantitySlider.onValueChanged.AsObservable().Subscribe(quantity =>
			{
				// The slider uses whole numbers, so the cast drops no fraction.
				value.SelectedQuantity = (int)quantity;
			}));
		}

		private void OnDataContextChanged()
		{
			// Without a model there is nothing to bind or show, and the controls keep their
			// previous values.
			if (ViewModel == null)
			{
				return;
			}
			this.SetBindingThis(ViewModel);
			this.SetQuantityParameterCode(ViewModel?.QuantityParameterCode ?? default(ParameterCode));
			this.SetWoundedSoldier(ViewModel?.WoundedSoldier);
			this.SetSelectedQuantity(ViewModel?.SelectedQuantity ?? 0L);
		}

		private void OnViewModelPropertyChanged(string propertyName)
		{
			switch (propertyName)
			{
				case nameof(HospitalContentModel.QuantityParameterCode):
					this.SetQuantityParameterCode(ViewModel?.QuantityParameterCode ?? default(ParameterCode));
					break;
				case nameof(HospitalContentModel.WoundedSoldier):
					this.SetWoundedSoldier(ViewModel?.WoundedSoldier);
					break;
				case nameof(HospitalContentModel.SelectedQuantity):
					this.SetSelectedQuantity(ViewModel?.SelectedQuantity ?? 0);
					break;
				// These names are raised by the model, but they need no change in this row.
				case nameof(HospitalContentModel.QuantityUpdated):
				case "RequiredCosts":
				case nameof(HospitalContentModel.Master):
				default:
					break;
			}
		}

		private void SetQuantityParameterCode(ParameterCode value)
		{
			this._quantityIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);
		}

		private void SetWoundedSoldier(DataModels.Soldier value)
		{
			var quantity = value.Quantity;
			// A row with no wounded soldiers is hidden. For example, Quantity 0 deactivates the
			// row, while Quantity 12 shows it with a slider maximum of 12 and the formatted 12 as
			// the maximum text.
			this.gameObject.SetActive(quantity != 0);
			if (quantity == 0)
			{
				return;
			}
			this._nameText.text = value.Name;
			this._thumbnailImage.SetSoldierThumbnailAsync(this.GetAssetManager(), value.ImageId);
			this._typeImage.SetSoldierTypeIconAsync(this.GetAssetManager(), value.SoldierMaster.Type);
			this._tierImage.SetSoldierTierIconAsync(this.GetAssetManager(), value.SoldierMaster.Tier);
			this._quantityMaxText.text = quantity.ToSeparateString();
			// The slider maximum follows the wounded count, so the player cannot pick more than
			// are wounded.
			this._quantitySlider.maxValue = quantity;
		}

		/// <summary>
		/// It takes a long because SelectedQuantity is a long, and it writes the same value into
		/// both controls.
		/// </summary>
		private void SetSelectedQuantity(long value)
		{
			this._quantitySlider.value = value;
			this._quantityInputField.text = value.ToString();
		}
	}
}
