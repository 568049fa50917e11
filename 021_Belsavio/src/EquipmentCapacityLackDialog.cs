/*
 * Shows a notice that equipment storage is full and closes with one of three results: Extend, Sell
 * or Close. Label texts and button handlers are set once in OnInitialized. Model values reach the
 * screen in two ways: through SetData when a model is assigned, and through SourcePropertyChanged
 * on later changes. Both paths go through the CanExtend and EquipmentCountFraction setters, so
 * each value is rendered in one place.
 */
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using System;
using System.ComponentModel;
using System.Threading;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
	[DataContextType(typeof(EquipmentCapacityLackDialogModel))]
	public class EquipmentCapacityLackDialog : ResultDialogBase<ConfirmationEquipmentCapacityDialogMenuResult>, IDataContextType
	{
		[SerializeField]
		Text _titleText = default;
		[SerializeField]
		Text _descriptionText = default;
		[SerializeField]
		GameObject _extendGroup = default;
		[SerializeField]
		Text _extendText = default;
		[SerializeField]
		Text _capacityText = default;
		[SerializeField]
		CommonButton _extendButton = default;
		[SerializeField]
		Text _sellText = default;
		[SerializeField]
		CommonButton _sellButton = default;
		[SerializeField]
		CommonButton _closeButton = default;

		Type IDataContextType.DataContextType => typeof(EquipmentCapacityLackDialogModel);

		protected override void OnInitialized(CancellationToken ct)
		{
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentCapacityLackDialog.MaxEquipmentItemStoreCount;
			_descriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentCapacityLackDialog.CannotCraftEquipmentBecauseEquipmentItemStoreCountReachedMax;
			_sellText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentCapacityLackDialog.SellEquipmentItem;
			_extendText.text = I2.Loc.ScriptLocalization.TermDefinition_EquipmentCapacityLackDialog.ExpandEquipmentItemSlot;
			_extendButton.Label = I2.Loc.ScriptLocalization.TermDefinition_EquipmentCapacityLackDialog.Expand;
			_sellButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Sell;
			_closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;

			_extendButton.Sound = SoundEffectNames.Ok;
			_extendButton.Click.Subscribe(_ =>
			{
				CloseImmediately(ConfirmationEquipmentCapacityDialogMenuResult.Extend);
			});
			_sellButton.Sound = SoundEffectNames.Ok;
			_sellButton.Click.Subscribe(_ =>
			{
				CloseImmediately(ConfirmationEquipmentCapacityDialogMenuResult.Sell);
			});
			_closeButton.Sound = SoundEffectNames.Cancel;
			// The Close result is set before the close handler is attached, because Close() takes
			// no result. Extend and Sell instead pass their result straight to CloseImmediately.
			Result = ConfirmationEquipmentCapacityDialogMenuResult.Close;
			_closeButton.Click.Subscribe(_ =>
			{
				Close();
			});
		}

		[BindingProperty(nameof(EquipmentCapacityLackDialogModel.CanExtend))]
		public bool CanExtend
		{
			// A value of false deactivates the whole extend group GameObject, not only the button.
			set => _extendGroup.SetActive(value);
		}

		[BindingProperty(nameof(EquipmentCapacityLackDialogModel.EquipmentCountFraction))]
		public Fraction<long> EquipmentCountFraction
		{
			set
			{
				// Only the current count (Top) is wrapped in red rich text, and the capacity
				// (Bottom) stays plain. For example, Top 100 and Bottom 100 give a red "100" and a
				// plain "100", which FormatFraction joins.
				var top = value.Top.ToSeparateString().ToRichText(ColorConstants.Red);
				var bottom = value.Bottom.ToSeparateString();
				_capacityText.text = TermExtensions.FormatFraction(top, bottom);
			}
		}

		public EquipmentCapacityLackDialogModel ViewModel => (EquipmentCapacityLackDialogModel)DataContext;

		protected override void SetData(object source)
		{
			// The this == null test uses Unity's overloaded equality, which is true for a
			// destroyed component. A null source is ignored silently.
			if (source == null || this == null)
			{
				return;
			}
			// Any other model type throws, and the message names the type it received.
			if (!(source is EquipmentCapacityLackDialogModel rawModel))
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.EquipmentCapacityLackDialogModel");
			}

			// The base class stores the source first, and then both view setters are pushed
			// directly from the typed model.
			base.SetData(source);
			SetData(rawModel);
		}

		void SetData(EquipmentCapacityLackDialogModel data)
		{
			CanExtend = data.CanExtend;
			EquipmentCountFraction = data.EquipmentCountFraction;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			if (!(DataContext is EquipmentCapacityLackDialogModel model))
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			if (!(DataContext is EquipmentCapacityLackDialogModel dataSource))
			{
				return;
			}
			// The two checks are independent. Any property name other than these two changes
			// nothing on screen.
			if (e.PropertyName == nameof(EquipmentCapacityLackDialogModel.CanExtend))
			{
				CanExtend = dataSource.CanExtend;
			}
			if (e.PropertyName == nameof(EquipmentCapacityLackDialogModel.EquipmentCountFraction))
			{
				EquipmentCountFraction = dataSource.EquipmentCountFraction;
			}
		}
	}
}
