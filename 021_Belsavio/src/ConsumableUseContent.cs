/*
 * Shows one consumable entry with a plain use button, a use-all button and two buy-and-use
 * buttons, and turns a click into a ConsumableUseArgs result. OnStart makes three passes over the
 * ConsumableContentModel. On each new data context it wires the click handlers and pushes every
 * model value into the view. On each source property change it refreshes only the matching value,
 * and at start it does a first full pass if a model is already attached. Each click stores its
 * arguments in Result and then emits this control on _Click, so listeners read Result after the
 * emission.
 */
using System;
using System.Threading;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Consumable;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio
{
    [DataContextType(typeof(ConsumableContentModel))]
    public class ConsumableUseContent : ConsumableContentBase, ICommonSuppressibleDialogUser, IDataContextType
    {
        [SerializeField]
        CommonButton _useButton;
        /// <summary>
        /// The use-all button gets its caption through its DataContext in SetHasEnergyEnough, not
        /// through Label in OnInitialized.
        /// </summary>
        [SerializeField]
        CommonButton _maxUseButton;
        [SerializeField]
        CommonButton _chargeCoinButton;
        [SerializeField]
        CommonButton _loyaltyPointButton;
        [SerializeField]
        Text _chargeCoinPriceText;
        [SerializeField]
        Text _loyaltyPointPriceText;
        /// <summary>
        /// Active only while the required alliance level has not been reached; _loyaltyLockedText
        /// shows that level.
        /// </summary>
        [SerializeField]
        GameObject _loyaltyLockedGroup;
        [SerializeField]
        Text _loyaltyLockedText;
        
        public ConsumableUseContent()
        {
        }

        /// <summary>
        /// Returns the same type as the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get { return typeof(ConsumableContentModel); }
        }

        public ConsumableContentModel ViewModel
        {
            // A direct cast: a null DataContext gives null, but a DataContext of any other type
            // throws InvalidCastException.
            get { return (ConsumableContentModel)DataContext; }
        }

        void OnStart()
        {
            // Runs on every data context change; a null model leaves all controls as they were.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // The click handlers go in first and capture this model, so a click reports the
                // ConsumableModel of the context that was current when it was wired.
                SetBindingThis(ViewModel);
                SetItem(ViewModel == null ? null : ViewModel.Item);
                SetName(ViewModel == null ? null : ViewModel.Name);
                SetDescription(ViewModel == null ? null : ViewModel.Description);
                SetQuantity(ViewModel == null ? 0 : ViewModel.Quantity);
                SetChargeCoinPrice(ViewModel == null ? (long?)null : ViewModel.ChargeCoinPrice);
                SetLoyaltyPointPrice(ViewModel == null ? (long?)null : ViewModel.LoyaltyPointPrice);
                SetIsAvailable(ViewModel == null ? false : ViewModel.IsAvailable);
                SetCanUseItem(ViewModel == null ? false : ViewModel.CanUseItem);
                SetHasEnergy(ViewModel == null ? false : ViewModel.HasEnergy);
                SetHasEnergyEnough(ViewModel == null ? false : ViewModel.HasEnergyEnough);
                SetForSaleByChargeCoin(ViewModel == null ? false : ViewModel.ForSaleByChargeCoin);
                SetForSaleByLoyaltyPoint(ViewModel == null ? false : ViewModel.ForSaleByLoyaltyPoint);
                SetArrivalAllianceLevel(ViewModel == null ? false : ViewModel.ArrivalAllianceLevel);
                SetRequiredAllianceLevel(ViewModel == null ? 0 : ViewModel.RequiredAllianceLevel);
            });

            // Refreshes one control per changed property by name; a name with no case, or a case
            // with no setter, changes nothing.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // These names are recognised but ignored here: the view has nothing that reads
                    // them directly.
                    case "ConsumableModel":
                        break;
                    case "Item":
                        SetItem(ViewModel == null ? null : ViewModel.Item);
                        break;
                    case "Name":
                        SetName(ViewModel == null ? null : ViewModel.Name);
                        break;
                    case "Description":
                        SetDescription(ViewModel == null ? null : ViewModel.Description);
                        break;
                    case "Quantity":
                        SetQuantity(ViewModel == null ? 0 : ViewModel.Quantity);
                        break;
                    case "ChargeCoinPrice":
                        SetChargeCoinPrice(ViewModel == null ? (long?)null : ViewModel.ChargeCoinPrice);
                        break;
                    case "LoyaltyPointPrice":
                        SetLoyaltyPointPrice(ViewModel == null ? (long?)null : ViewModel.LoyaltyPointPrice);
                        break;
                    // HasItem is only read through BuyAndUseButtonVisible when a ForSaleBy setter
                    // runs, so a change to it alone does not move the buy buttons.
                    case "HasItem":
                        break;
                    case "IsAvailable":
                        SetIsAvailable(ViewModel == null ? false : ViewModel.IsAvailable);
                        break;
                    case "CanUseItem":
                        SetCanUseItem(ViewModel == null ? false : ViewModel.CanUseItem);
                        break;
                    case "HasEnergy":
                        SetHasEnergy(ViewModel == null ? false : ViewModel.HasEnergy);
                        break;
                    case "HasEnergyEnough":
                        SetHasEnergyEnough(ViewModel == null ? false : ViewModel.HasEnergyEnough);
                        break;
                    case "ForSaleByChargeCoin":
                        SetForSaleByChargeCoin(ViewModel == null ? false : ViewModel.ForSaleByChargeCoin);
                        break;
                    case "ForSaleByLoyaltyPoint":
                        SetForSaleByLoyaltyPoint(ViewModel == null ? false : ViewModel.ForSaleByLoyaltyPoint);
                        break;
                    case "ArrivalAllianceLevel":
                        SetArrivalAllianceLevel(ViewModel == null ? false : ViewModel.ArrivalAllianceLevel);
                        break;
                    case "RequiredAllianceLevel":
                        SetRequiredAllianceLevel(ViewModel == null ? 0 : ViewModel.RequiredAllianceLevel);
                        break;
                    case "ChargeCoin":
                        break;
                    case "LoyaltyPoint":
                        break;
                    default:
                        break;
                }
            });

            // Covers a model that was attached before the DataContextChanged subscription above
            // existed.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetItem(ViewModel == null ? null : ViewModel.Item);
                SetName(ViewModel == null ? null : ViewModel.Name);
                SetDescription(ViewModel == null ? null : ViewModel.Description);
                SetQuantity(ViewModel == null ? 0 : ViewModel.Quantity);
                SetChargeCoinPrice(ViewModel == null ? (long?)null : ViewModel.ChargeCoinPrice);
                SetLoyaltyPointPrice(ViewModel == null ? (long?)null : ViewModel.LoyaltyPointPrice);
                SetIsAvailable(ViewModel == null ? false : ViewModel.IsAvailable);
                SetCanUseItem(ViewModel == null ? false : ViewModel.CanUseItem);
                SetHasEnergy(ViewModel == null ? false : ViewModel.HasEnergy);
                SetHasEnergyEnough(ViewModel == null ? false : ViewModel.HasEnergyEnough);
                SetForSaleByChargeCoin(ViewModel == null ? false : ViewModel.ForSaleByChargeCoin);
                SetForSaleByLoyaltyPoint(ViewModel == null ? false : ViewModel.ForSaleByLoyaltyPoint);
                SetArrivalAllianceLevel(ViewModel == null ? false : ViewModel.ArrivalAllianceLevel);
                SetRequiredAllianceLevel(ViewModel == null ? 0 : ViewModel.RequiredAllianceLevel);
            }
        }

        protected override void StartInternal()
        {
            // The base start runs first, and the subscriptions in OnStart follow it.
            base.StartInternal();
            OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // Sets the sounds and fixed captions once, when the base initialisation runs.
            base.OnInitialized(ct);
            _useButton.Sound = SoundEffectNames.Ok;
            _maxUseButton.Sound = SoundEffectNames.Ok;
            _chargeCoinButton.Sound = SoundEffectNames.Ok;
            _loyaltyPointButton.Sound = SoundEffectNames.Ok;
            _useButton.Label = ScriptLocalization.TermDefinition_ConsumableUseContent.Use;
            _chargeCoinButton.Label = ScriptLocalization.TermDefinition_Common.PurchaseAndUse;
            _loyaltyPointButton.Label = ScriptLocalization.TermDefinition_Common.PurchaseAndUse;
        }

        /// <summary>
        /// Each subscription goes into DataContextDisposables, so the handlers share the lifetime
        /// the base class gives that collection and are not kept in a field.
        /// </summary>
        void SetBindingThis(ConsumableContentModel value)
        {
            DataContextDisposables.Add(
                _useButton.Click.Subscribe(_ =>
                {
                    // ItemUseType.None means a plain use without buying.
                    this.Clicked(value.ConsumableModel, ItemUseType.None);
                }));
            DataContextDisposables.Add(
                _maxUseButton.Click.Subscribe(_ =>
                {
                    this.MaxUseClicked(value.ConsumableModel);
                }));
            DataContextDisposables.Add(
                _chargeCoinButton.Click.Subscribe(_ =>
                {
                    this.Clicked(value.ConsumableModel, ItemUseType.ChargeCoin);
                }));
            DataContextDisposables.Add(
                _loyaltyPointButton.Click.Subscribe(_ =>
                {
                    this.Clicked(value.ConsumableModel, ItemUseType.Loyalty);
                }));
        }

        /// <summary>
        /// True only when a model is attached and its HasItem is false, so a held item shows Use
        /// and not the buy buttons.
        /// </summary>
        bool BuyAndUseButtonVisible
        {
            get { return ViewModel != null ? !ViewModel.HasItem : false; }
        }

        void SetItem(Consumable value)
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

        void SetChargeCoinPrice(long? value)
        {
            // A null price leaves the previous text on screen.
            SetPrice(value, _chargeCoinPriceText);
        }

        void SetLoyaltyPointPrice(long? value)
        {
            SetPrice(value, _loyaltyPointPriceText);
        }

        void SetForSaleByChargeCoin(bool value)
        {
            // The button shows only when both conditions hold. For example, ForSaleByChargeCoin
            // true with HasItem true gives true && false, so the button is hidden.
            _chargeCoinButton.gameObject.SetActive(value && BuyAndUseButtonVisible);
        }

        void SetForSaleByLoyaltyPoint(bool value)
        {
            _loyaltyPointButton.gameObject.SetActive(value && BuyAndUseButtonVisible);
        }

        void SetArrivalAllianceLevel(bool value)
        {
            // Inverted: true (level reached) hides the locked overlay, and false shows it.
            _loyaltyLockedGroup.SetActive(!value);
        }

        void SetRequiredAllianceLevel(int value)
        {
            // The level is shown as a bare number, for example 5 becomes "5".
            _loyaltyLockedText.text = value.ToString();
        }

        /// <summary>
        /// Availability enables or disables both purchase buttons together; it does not touch the
        /// plain use button.
        /// </summary>
        void SetIsAvailable(bool value)
        {
            _chargeCoinButton.Interactable = value;
            _loyaltyPointButton.Interactable = value;
        }

        void SetCanUseItem(bool value)
        {
            _useButton.Interactable = value;
        }

        void SetHasEnergy(bool value)
        {
            // Without energy the use-all button is removed from the layout, not just disabled.
            _maxUseButton.gameObject.SetActive(value);
        }

        void SetHasEnergyEnough(bool value)
        {
            // true picks the full-recovery caption and false picks the use-all caption.
            _maxUseButton.DataContext = value ? ScriptLocalization.TermDefinition_ConsumableUseContent.FullRecovery : ScriptLocalization.TermDefinition_ConsumableUseContent.UseAll;
        }

        /// <summary>
        /// Gives the buttons names that are unique per item. A master code of 101, for example,
        /// yields "ConsumableUseContentUseButton101" and "ConsumableUseContentChargeCoinButton101".
        /// </summary>
        protected override void OnItemChanged(Consumable item)
        {
            _chargeCoinButton.Name = "ConsumableUseContentChargeCoinButton" + item.ConsumableMaster.Code.Value;
            _useButton.Name = "ConsumableUseContentUseButton" + item.ConsumableMaster.Code.Value;
        }

        void Clicked(ConsumableModel item, ItemUseType useType)
        {
            // The third argument is false for single-use clicks, charge coin, loyalty or none.
            Result = new ConsumableUseArgs(item, useType, false);
            _Click.OnNext(this);
        }

        void MaxUseClicked(ConsumableModel item)
        {
            // Same path as Clicked, but with the third argument true to mark a use-all request.
            Result = new ConsumableUseArgs(item, ItemUseType.None, true);
            _Click.OnNext(this);
        }

        void SetPrice(long? value, Text text)
        {
            // Skips the update when there is no text component or no price.
            if (text != null &&  value.HasValue)
            {
                text.text = value.Value.ToSeparateString();
            }
        }
    }
}
