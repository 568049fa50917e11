/*
 * Shows one VIP consumable cell in the inventory list, bound to ConsumableUseVipContentModel. On
 * start it copies Item, Name, Description and Quantity into the base properties, both when the
 * data context changes and when one of those four source properties changes. Its use button
 * reports a ConsumableUseArgs result through _Click, and the parent list reads that result as a
 * use request. The button is enabled from CanUseInInventory and disabled when the data context is
 * cleared.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Consumable
{
	[DataContextType(typeof(ConsumableUseVipContentModel))]
	public class ConsumableInventoryVipContent : ConsumableContentBase, IDataContextType
	{
		public ConsumableInventoryVipContent()
		{
		}

		Type IDataContextType.DataContextType => typeof(ConsumableUseVipContentModel);

		public ConsumableUseVipContentModel ViewModel => (ConsumableUseVipContentModel) ((AsyncFrameworkElement) this).DataContext;

		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
					return;
				// Each data context change adds a new click subscription to
				// DataContextDisposables.
				SetBindingThis(ViewModel);
				SetItem(ViewModel?.Item);
				SetName(ViewModel?.Name);
				SetDescription(ViewModel?.Description);
				// A null view model or quantity is shown as 0.
				SetQuantity(ViewModel?.Quantity ?? 0);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				// Only these four names update the cell; every other listed name does nothing.
				switch (value.EventArgs.PropertyName)
				{
					case "HasActivatingVip":
						break;
					case "ConsumableModel":
						break;
					case "Item":
						SetItem(ViewModel?.Item);
						break;
					case "Name":
						SetName(ViewModel?.Name);
						break;
					case "Description":
						SetDescription(ViewModel?.Description);
						break;
					case "Quantity":
						SetQuantity(ViewModel?.Quantity ?? 0);
						break;
					case "ChargeCoinPrice":
						break;
					case "LoyaltyPointPrice":
						break;
					case "HasItem":
						break;
					case "IsAvailable":
						break;
					case "CanUseItem":
						break;
					case "HasEnergy":
						break;
					case "HasEnergyEnough":
						break;
					case "ForSaleByChargeCoin":
						break;
					case "ForSaleByLoyaltyPoint":
						break;
					case "ArrivalAllianceLevel":
						break;
					case "RequiredAllianceLevel":
						break;
					case "ChargeCoin":
						break;
					case "LoyaltyPoint":
						break;
				}
			});
			// Applies data that was already bound before start, because the subscriptions above
			// only react to later changes.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetItem(ViewModel?.Item);
				SetName(ViewModel?.Name);
				SetDescription(ViewModel?.Description);
				SetQuantity(ViewModel?.Quantity ?? 0);
			}
		}

		[SerializeField] private CommonButton _useButton;

		protected override void StartInternal()
		{
			base.StartInternal();
			// Subscriptions are made before the button's sound and labels are set.
			OnStart();
			_useButton.Sound = SoundEffectNames.Ok;
			_useButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ConsumableUseContent.Use;
			_quantityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ConsumableInventoryVipContent.Remains;
		}

		void SetBindingThis(ConsumableUseVipContentModel value)
		{
			DataContextDisposables.Add(_useButton.Click.Subscribe(_ =>
			{
				// The result carries the model captured when the binding was made, not whatever is
				// bound at click time.
				this.Result = new ConsumableUseArgs(value.ConsumableModel, ItemUseType.None, false);
				this._Click.OnNext(this);
			}));
			_useButton.Interactable = value.ConsumableModel.CanUseInInventory;
		}

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			if (DataContext == null)
			{
				// With no data to act on, the button stays disabled until a new binding sets it
				// again.
				_useButton.Interactable = false;
			}
		}

		void SetItem(Belsavio.DataModels.Consumable value)
		{
			Item = value;
		}

		void SetName(string value)
		{
			Name = value;
		}

		void SetDescription(string value)
		{
			Description = value;
		}

		void SetQuantity(long value)
		{
			Quantity = value;
		}
	}
}
