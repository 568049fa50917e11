/*
 * Shows one point-shop exchange item from a PointShopItemContentModel by writing each model value
 * into its Unity UI elements. StartInternal sets the fixed localized labels and clears the button
 * label, then OnStart subscribes to data-context swaps and to per-property change notifications,
 * and finally applies the current model once. The full refresh and the per-property updates both
 * go through the same Set methods, so each UI element is written in one place. A click on the
 * exchange button is pushed into _Click with this view as the value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.PointShop
{
    [DataContextType(typeof(PointShopItemContentModel))]
    public class PointShopItemContent : CommonView
    {
        #region Properties

        [SerializeField]
        private ContentControl _thumbnailContentControl;
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private GameObject _reminderTimeGroup;
        [SerializeField]
        private Text _reminderTimeText;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private GameObject _limitGroup;
        [SerializeField]
        private Text _limitLabelText;
        [SerializeField]
        private Text _limitValueText;

        [SerializeField]
        private GameObject _quantityGroup;
        [SerializeField]
        private Text _quantityLabelText;
        [SerializeField]
        private Text _quantityValueText;

        [SerializeField]
        private ListView _priceListView;

        [SerializeField]
        private GameObject _soldoutGroup;

        [SerializeField]
        private CommonButton _exchangeButton;

        /// <summary>
        /// The cast is direct, so a DataContext of any other type throws an invalid-cast exception
        /// instead of giving null; a null DataContext gives null.
        /// </summary>
        public PointShopItemContentModel ViewModel
            => (PointShopItemContentModel)DataContext;

        #endregion

        #region Initialize/Uninitialize View

        private void OnStart()
        {
            // A new data context redraws every part of the view; if the new model is null, the UI
            // keeps the values from the previous model.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) { return; }

                    SetBindingThis(ViewModel);
                    SetQuantityInInventory(ViewModel?.QuantityInInventory);
                    SetRemainderTime(ViewModel?.RemainderTime);
                    SetDescription(ViewModel?.Description);
                    SetRewardPlan(ViewModel?.RewardPlan);
                    SetQuantity(ViewModel?.Quantity);
                    SetPrices(ViewModel?.Prices);
                });
            // Cases are matched with nameof on the model, so renaming a model property keeps this
            // switch in step; Content, IsNew and LacksAnyCash are received but change nothing on
            // screen.
            SourcePropertyChangedEvent
                .Subscribe((EventPattern<PropertyChangedEventArgs> value) =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ViewModel.QuantityInInventory):
                            SetQuantityInInventory(ViewModel?.QuantityInInventory);
                            break;
                        case nameof(ViewModel.RemainderTime):
                            SetRemainderTime(ViewModel?.RemainderTime);
                            break;
                        case nameof(ViewModel.Content):
                            break;
                        case nameof(ViewModel.Description):
                            SetDescription(ViewModel?.Description);
                            break;
                        case nameof(ViewModel.RewardPlan):
                            SetRewardPlan(ViewModel?.RewardPlan);
                            break;
                        case nameof(ViewModel.IsNew):
                            break;
                        case nameof(ViewModel.Quantity):
                            SetQuantity(ViewModel?.Quantity);
                            break;
                        case nameof(ViewModel.Prices):
                            SetPrices(ViewModel?.Prices);
                            break;
                        case nameof(ViewModel.LacksAnyCash):
                            break;
                    }
                });

            // Applies the model that is current now, without waiting for a change notification.
            if (ViewModel == null) { return; }

            SetBindingThis(ViewModel);
            SetQuantityInInventory(ViewModel?.QuantityInInventory);
            SetRemainderTime(ViewModel?.RemainderTime);
            SetDescription(ViewModel?.Description);
            SetRewardPlan(ViewModel?.RewardPlan);
            SetQuantity(ViewModel?.Quantity);
            SetPrices(ViewModel?.Prices);
        }

        /// <summary>
        /// The button label is cleared before OnStart so that, when a model is present,
        /// SetBindingThis replaces it with Exchange or Release.
        /// </summary>
        protected override void StartInternal()
        {
            _quantityLabelText.text = ScriptLocalization.TermDefinition_Common.NumberHeld;
            _limitLabelText.text = ScriptLocalization.TermDefinition_PointShopItemContent.ExchangeTimes;
            _exchangeButton.Label = string.Empty;

            OnStart();
        }

        /// <summary>
        /// Runs on each model application and adds a fresh click subscription to
        /// DataContextDisposables each time. A Buff reward shows Release and hides the
        /// exchange-limit group; any other reward kind shows Exchange and shows the limit group.
        /// </summary>
        private void SetBindingThis(PointShopItemContentModel value)
        {
            DataContextDisposables.Add(_exchangeButton.Click
                .Subscribe(_ => _Click.OnNext(this)));

            // Content, Info and Reward are dereferenced without null checks, so a model without
            // content throws here.
            if (value.Content.Info.Reward.Discriminator != RewardPlanType.Buff)
            {
                _exchangeButton.Label = ScriptLocalization.TermDefinition_Common.Exchange;
                _limitGroup.SetActive(true);
            }
            else
            {
                _exchangeButton.Label = ScriptLocalization.TermDefinition_Common.Release;
                _limitGroup.SetActive(false);
            }
        }

        private void SetRemainderTime(TimeSpan? value)
        {
            // A null time span hides the group and leaves the old text in the hidden label.
            _reminderTimeGroup.SetActive(value.HasValue);
            if (value.HasValue)
            {
                _reminderTimeText.text = string.Format(ScriptLocalization.TermDefinition.RemainderFormat, value.Value.FormatShortTimeDays());
            }
        }

        private void SetRewardPlan(RewardPlan value)
        {
            // The reward plan supplies the name text and is also handed as-is to the thumbnail
            // control as its data context.
            _nameText.text = value.GetDisplayName();
            _thumbnailContentControl.DataContext = value;
        }

        private void SetDescription(string value)
        {
            _descriptionText.text = value;
        }

        /// <summary>
        /// A fraction with Top 2 and Bottom 5 shows "2/5" and hides the sold-out overlay; with Top
        /// 0 and Bottom 5 it shows "0/5" and shows the overlay. A null fraction means no limit: the
        /// no-limit text is shown and the overlay is hidden.
        /// </summary>
        private void SetQuantity(WelneLio.Common.Fraction<long> value)
        {
            if (value != null)
            {
                _limitValueText.text = $"{value.Top}/{value.Bottom}";
                SetSoldout(value.Top == 0);
            }
            else
            {
                _limitValueText.text = ScriptLocalization.TermDefinition_Common.Nolimitation;
                SetSoldout(false);
            }
        }

        private void SetSoldout(bool value)
        {
            _soldoutGroup.SetActive(value);
        }

        private void SetQuantityInInventory(long? value)
        {
            // A null count hides the group and leaves the old number in the hidden label.
            _quantityGroup.SetActive(value.HasValue);
            if (value.HasValue)
            {
                _quantityValueText.text = value.Value.ToSeparateString();
            }
        }

        /// <summary>
        /// ToArray takes a snapshot, so the list view gets a fixed array rather than a live query;
        /// a null sequence throws here.
        /// </summary>
        private void SetPrices(IEnumerable<ParameterContentModel> value)
        {
            _priceListView.DataContext = value
                .ToArray();
        }

        #endregion
    }
}
