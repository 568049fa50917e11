/*
 * Binds one consumable entry in the inventory list to a ConsumableContentModel. Item, name,
 * description and quantity are copied into the base class properties on binding and on matching
 * property changes. Binding also subscribes the use button: a click stores a ConsumableUseArgs in
 * Result and then emits this entry on the base's click stream. The button's enabled state comes
 * from the model's CanUseInInventory at binding time, and it is disabled when the data context
 * becomes null.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.ComponentModel;
using System.Threading;
using WelneLio.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Consumable
{
    /// <summary>
    /// アイテム
    /// </summary>
    [DataContextType(typeof(ConsumableContentModel))]
    public class ConsumableInventoryContent : ConsumableContentBase, IDataContextType
    {
        #region SerializeField
        [SerializeField]
        CommonButton _useButton;
        #endregion

        Type IDataContextType.DataContextType => typeof(ConsumableContentModel);

        /// <summary>
        /// A direct cast; a data context of another type throws, and a null context gives null.
        /// </summary>
        public ConsumableContentModel ViewModel => (ConsumableContentModel)DataContext;

        /// <summary>
        /// Like the colosseum page, this subscribes to context and property changes and also binds
        /// immediately if a model is already present.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;
                SetBindingThis(ViewModel);
                SetItem(ViewModel?.Item);
                SetName(ViewModel?.Name);
                SetDescription(ViewModel?.Description);
                SetQuantity(ViewModel?.Quantity ?? 0);
            });

            // Only Item, Name, Description and Quantity update the view; every other listed
            // property is accepted and ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ConsumableContentModel.ConsumableModel):
                        break;

                    case nameof(ConsumableContentModel.Item):
                        SetItem(ViewModel?.Item);
                        break;
                    case nameof(ConsumableContentModel.Name):
                        SetName(ViewModel?.Name);
                        break;
                    case nameof(ConsumableContentModel.Description):
                        SetDescription(ViewModel?.Description);
                        break;
                    case nameof(ConsumableContentModel.Quantity):
                        // A null model gives quantity 0.
                        SetQuantity(ViewModel?.Quantity ?? 0);
                        break;
                    case nameof(ConsumableContentModel.ChargeCoinPrice):
                        break;
                    case nameof(ConsumableContentModel.LoyaltyPointPrice):
                        break;

                    case nameof(ConsumableContentModel.HasItem):
                        break;
                    case nameof(ConsumableContentModel.IsAvailable):
                        break;
                    case nameof(ConsumableContentModel.CanUseItem):
                        break;
                    case nameof(ConsumableContentModel.HasEnergy):
                        break;
                    case nameof(ConsumableContentModel.HasEnergyEnough):
                        break;
                    case nameof(ConsumableContentModel.ForSaleByChargeCoin):
                        break;
                    case nameof(ConsumableContentModel.ForSaleByLoyaltyPoint):
                        break;
                    case nameof(ConsumableContentModel.ArrivalAllianceLevel):
                        break;
                    case nameof(ConsumableContentModel.RequiredAllianceLevel):
                        break;
                    case nameof(ConsumableContentModel.ChargeCoin):
                        break;
                    case nameof(ConsumableContentModel.LoyaltyPoint):
                        break;
                }
            });

            // Covers a data context assigned before OnStart subscribed.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetItem(ViewModel?.Item);
                SetName(ViewModel?.Name);
                SetDescription(ViewModel?.Description);
                SetQuantity(ViewModel?.Quantity ?? 0);
            }
        }

        protected override void StartInternal()
        {
            // Base start logic runs before the bindings are set up.
            base.StartInternal();
            OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            base.OnInitialized(ct);

            _useButton.Sound = SoundEffectNames.Ok;
            _useButton.Label = I2.Loc.ScriptLocalization.TermDefinition.UseConsumable;

            // The quantity caption field comes from the base class and is localized once per
            // initialization.
            _quantityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.NumberHeld;
        }

        /// <summary>
        /// ビューモデル
        /// </summary>
        void SetBindingThis(ConsumableContentModel value)
        {
            DataContextDisposables.Add(
                _useButton.Click.Subscribe(_ =>
                {
                    // Result is set before the click is emitted, so listeners reading Result see
                    // this entry's use arguments. The use type is None and the flag false.
                    Result = new ConsumableUseArgs(
                                    value.ConsumableModel,
                                    ItemUseType.None,
                                    false);
                    _Click.OnNext(this);
                }));
            // Read once per binding, so a later change in CanUseInInventory does not re-enable or
            // disable the button until the context is rebound.
            _useButton.Interactable = value.ConsumableModel.CanUseInInventory;
        }

        protected override void OnDataContextChanged()
        {
            base.OnDataContextChanged();

            if (DataContext == null)
            {
                // OnStart's handlers return early on a null model, so disabling the button here is
                // what stops a cleared entry from being used.
                _useButton.Interactable = false;
            }

        }
        void SetItem(DataModels.Consumable value)
        {
            // The setters below only forward values into the base class properties, which do the
            // display.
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
