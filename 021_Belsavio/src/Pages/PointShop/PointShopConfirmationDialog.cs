/*
 * Shows a confirmation dialog for buying a point-shop item in a chosen quantity. It resolves with
 * that quantity, or with default on cancel or expiry. OnStart, run from StartInternal, pushes
 * every model value into the widgets when a context is present or assigned, then routes single
 * property-change notifications to the matching Set method. SetBindingThis wires the buttons,
 * slider and input field so that user input only writes SelectedQuantity on the model. The model's
 * change notification then comes back through SetSelectedQuantity to refresh the widgets, and
 * SetExpired closes the dialog once the model reports expiry.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.Support.Unity;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 612,618

namespace Belsavio.Pages.PointShop
{
    /// <summary>
    /// The int? result type lets Close carry either the chosen quantity or default. The attribute
    /// and the explicit DataContextType both name the same model type, so the two must change
    /// together.
    /// </summary>
    [WelneLio.DataContextType(typeof(PointShopConfirmationDialogModel))]
    class PointShopConfirmationDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<int?>, WelneLio.IDataContextType, Belsavio.Dialog.IDialogUser
       
    {
        [UnityEngine.SerializeField]
        Text _titleText;

        [UnityEngine.SerializeField]
        Text _descriptionText;

        [UnityEngine.SerializeField]
        ContentControl _thumbnailContent;

        [UnityEngine.SerializeField]
        Text _nameText;

        [UnityEngine.SerializeField]
        Text _preLabelText;

        [UnityEngine.SerializeField]
        Text _postLabelText;

        /// <summary>
        /// Holds the before/after reward counts; SetPreRewardQuantityInInventory hides it when the
        /// model has no count.
        /// </summary>
        [UnityEngine.SerializeField]
        GameObject _rewardQuantityGroup;

        [UnityEngine.SerializeField]
        Text _preQuantityValueText;

        [UnityEngine.SerializeField]
        Text _postQuantityValueText;

        [UnityEngine.SerializeField]
        ListView _parameterContentListView;

        /// <summary>
        /// Quantity controls, shown only while the model's CanBuyMultiple is true.
        /// </summary>
        [UnityEngine.SerializeField]
        GameObject _inputGroup;

        [UnityEngine.SerializeField]
        Text _quantityLabelText;

        [UnityEngine.SerializeField]
        InputField _quantityInputField;

        [UnityEngine.SerializeField]
        Slider _quantitySlider;

        [UnityEngine.SerializeField]
        CommonButton _decreaseButton;

        [UnityEngine.SerializeField]
        CommonButton _increaseButton;

        /// <summary>
        /// Inspector order matters: index 0 is used as cancel and index 1 as exchange, so the list
        /// needs at least two entries.
        /// </summary>
        [UnityEngine.SerializeField]
        List<CommonButton> _buttons;


        Type WelneLio.IDataContextType.DataContextType => typeof(PointShopConfirmationDialogModel);

        /// <summary>
        /// Cast of DataContext; it is null until a context is assigned, which every caller here
        /// checks first.
        /// </summary>
        public PointShopConfirmationDialogModel ViewModel => (PointShopConfirmationDialogModel)DataContext;


        void OnStart()
        {
            // The default check skips the refresh when the context is cleared, leaving the old
            // widgets as they were.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == default) return;
                // The input lambdas capture this model instance, so each new context needs its own
                // binding.
                SetBindingThis(ViewModel);
                SetPostRewardQuantityInInventory(ViewModel?.PostRewardQuantityInInventory);
                SetExpired(ViewModel?.Expired ?? false);
                SetReward(ViewModel?.Reward);
                SetPreRewardQuantityInInventory(ViewModel?.PreRewardQuantityInInventory);
                SetCanBuyMultiple(ViewModel?.CanBuyMultiple ?? false);
                // Max must come before SelectedQuantity: Unity's Slider clamps value to its
                // current min/max, and SetSelectedQuantity compares against maxValue, so swapping
                // them would clamp and gate against the old range.
                SetMaxQuantity(ViewModel?.MaxQuantity ?? 0);
                SetSelectedQuantity(ViewModel?.SelectedQuantity ?? 0);
                SetPrices(ViewModel?.Prices);
                
            });
            SourcePropertyChangedEvent.Subscribe(value =>
                {
                    // Dispatches on the changed property's name, so one notification refreshes
                    // only its own widgets; names not listed are ignored.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ViewModel.PostRewardQuantityInInventory):
                            SetPostRewardQuantityInInventory(ViewModel?.PostRewardQuantityInInventory);
                            break;
                        case nameof(ViewModel.Expired):
                            SetExpired(ViewModel?.Expired ?? false);
                            break;
                        case nameof(ViewModel.Reward):
                            SetReward(ViewModel?.Reward);
                            break;
                        case nameof(ViewModel.PreRewardQuantityInInventory):
                            SetPreRewardQuantityInInventory(ViewModel?.PreRewardQuantityInInventory);
                            break;
                        case nameof(ViewModel.CanBuyMultiple):
                            SetCanBuyMultiple(ViewModel?.CanBuyMultiple ?? false);
                            break;
                        case nameof(ViewModel.MaxQuantity):
                            SetMaxQuantity(ViewModel?.MaxQuantity ?? 0);
                            break;
                        case nameof(ViewModel.SelectedQuantity):
                            SetSelectedQuantity(ViewModel?.SelectedQuantity ?? 0);
                            break;
                        case nameof(ViewModel.Prices):
                            SetPrices(ViewModel?.Prices);
                            break;
                    }
                }

            );
            // Applies a context that is already set when OnStart runs, using the same steps as the
            // change handler.
            if (ViewModel != default)
            {
                SetBindingThis(ViewModel);
                SetPostRewardQuantityInInventory(ViewModel?.PostRewardQuantityInInventory);
                SetExpired(ViewModel?.Expired ?? false);
                SetReward(ViewModel?.Reward);
                SetPreRewardQuantityInInventory(ViewModel?.PreRewardQuantityInInventory);
                SetCanBuyMultiple(ViewModel?.CanBuyMultiple ?? false);
                SetMaxQuantity(ViewModel?.MaxQuantity ?? 0);
                SetSelectedQuantity(ViewModel?.SelectedQuantity ?? 0);
                SetPrices(ViewModel?.Prices);
            }

        }

        CommonButton CancelButton => _buttons[0];

        CommonButton ExchangeButton => _buttons[1];
        
        protected override void StartInternal()
        {
            OnStart();

            _quantityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.ExchangeCount;
            
            // Cancel's label is fixed here, while the exchange button's label depends on the
            // reward type and is set in SetBindingThis.
            CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
        }

        /// <summary>
        /// Registers every input subscription in DataContextDisposables, tying them to the current
        /// context, then picks exchange or release wording from the reward type.
        /// </summary>
        private void SetBindingThis(PointShopConfirmationDialogModel value)
        {
            this.DataContextDisposables.Add(
                ExchangeButton.Click.Subscribe(() =>
                {
                    // Resolves the dialog with the quantity narrowed from long to int.
                    Close((int)value.SelectedQuantity);
                }),
                CancelButton.Click.Subscribe(() =>
                {
                    // Cancel resolves with default instead of a quantity.
                    Close(default);
                }),
                _increaseButton.Click.Subscribe(() =>
                {
                    // Only the model is changed; its setter passes the value through ClampProperty
                    // with 1 and MaxQuantity, and its notification then updates the slider, field
                    // and buttons.
                    value.SelectedQuantity++;
                }),
                _decreaseButton.Click.Subscribe(() =>
                {
                    value.SelectedQuantity--;
                }),
                _quantitySlider.onValueChanged.AsObservable().Subscribe(x =>
                {
                    // Slider values are float; the cast truncates, so 2.7 becomes 2.
                    value.SelectedQuantity = (long)x;
                }),
                _quantityInputField.onEndEdit.AsObservable().Subscribe(_ =>
                {
                    // Parses the typed text on end of edit, passing the current quantity as the
                    // second argument to ParseInt.
                    value.SelectedQuantity = _quantityInputField.ParseInt((int)value.SelectedQuantity);
                })
                
                
                 
                
                
                );
            // ValiantFragment rewards use release wording; every other reward type uses exchange
            // wording.
            if (value.Reward.Discriminator != Belsavio.DataModels.RewardPlanType.ValiantFragment)
            {
                _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.MedalExchangeConfirmation;
                _descriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.ExchangeWithFollowingItem;
                _preLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.BeforeExchange;
                _postLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.AfterExchange;

                ExchangeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Exchange;
            }
            else
            {
                _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.ValiantReleaseConfirmation;
                _descriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.FollowingValiantWillBeReleased;
                
                _preLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.BeforeRelease;
                _postLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_PointShopConfirmationDialog.AfterRelease;

                ExchangeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;

                
            }
            
        }



        void SetReward(Belsavio.DataModels.RewardPlan value)
        {
            _thumbnailContent.DataContext = value;

            _nameText.text = value.GetDisplayName();


        }

        void SetPreRewardQuantityInInventory(long? value)
        {
            // A null count hides the whole before/after group; the model sets null when the item
            // has no inventory count.
            _rewardQuantityGroup.SetActive(value.HasValue);
            if (value.HasValue)
            {
                _preQuantityValueText.text = value.Value.ToSeparateString();
            }

        }

        void SetPostRewardQuantityInInventory(long? value)
        {

            // Null leaves the previous text in place; the pre-count setter has already hidden the
            // group in that case.
            if (value.HasValue)
            {
                _postQuantityValueText.text = value.Value.ToSeparateString();
            }

        }

        void SetPrices(PointShopConfirmationParameterContentModel[] value)
        {
            _parameterContentListView.DataContext = value;
        }

        void SetCanBuyMultiple(bool value)
        {
            _inputGroup.SetActive(value);
        }

        void SetSelectedQuantity(long value)
        {
            _quantityInputField.text = value.ToString();
            _quantitySlider.value = value;
            // Zero disables exchange. Increase and decrease follow the slider bounds: with max 5,
            // value 5 leaves only decrease enabled and value 1 leaves only increase enabled.
            ExchangeButton.Interactable = value != 0;

            _increaseButton.Interactable = value < _quantitySlider.maxValue;

            _decreaseButton.Interactable = value > _quantitySlider.minValue;


        }

        void SetMaxQuantity(long value)
        {
            // The minimum is fixed at 1, matching the lower bound the model passes to
            // ClampProperty.
            _quantitySlider.minValue = 1;
            _quantitySlider.maxValue = value;
        }

        void SetExpired(bool value)
        {
            // Only a true value acts; the dialog then closes as if cancelled.
            if (!value) return;

            Close(default);
        }









    }
}
