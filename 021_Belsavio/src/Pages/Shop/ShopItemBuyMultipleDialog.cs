/*
 * A dialog for buying several units of one shop item. It returns the bought quantity as its
 * result, or null on cancel. OnStart, called from StartInternal, pushes every model value into the
 * widgets when a model arrives, and refreshes single widgets when the model raises a property
 * change. SetBindingThis wires the buy, cancel, plus and minus buttons, the slider and the input
 * field to the model's SelectedQuantity, and keeps those subscriptions in DataContextDisposables.
 * User edits go into the model and come back through SourcePropertyChangedEvent, so the widgets
 * show the value the model accepted. Buying runs a confirmation check and then the purchase as a
 * coroutine, and closes only after both finish.
 */
namespace Belsavio.Pages.Shop
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.UI;

    using UniRx;

    using GeneratedCommon.Tasks;

    using WelneLio;
    using WelneLio.ComponentModel;
	
    using WelneLio.Support.Unity;

    using WelneLio.UI.Controls;
    using Belsavio.Controls;
    using Belsavio.DataModels;
    using Belsavio.Pages.PointShop;
    using Belsavio.Pages.Shop;


    [DataContextType(typeof(ShopItemBuyMultipleDialogModel))]
    class ShopItemBuyMultipleDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<int?>, IDataContextType, IConsumableDialogUser, IGoldConsumptionDialogUser
    {
        #region フィールド
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _descriptionText;
        [SerializeField] private ContentControl _thumbnailContent;
        [SerializeField] private Text _nameText;
        [SerializeField] private Text _preLabelText;
        [SerializeField] private Text _postLabelText;
        [SerializeField] private GameObject _rewardQuantityGroup;
        [SerializeField] private Text _preQuantityValueText;
        [SerializeField] private Text _postQuantityValueText;
        [SerializeField] private ContentControl _priceContent;
        [SerializeField] private Text _quantityLabelText;
        [SerializeField] private InputField _quantityInputField;
        [SerializeField] private Slider _quantitySlider;
        [SerializeField] private CommonButton _decreaseButton;
        [SerializeField] private CommonButton _increaseButton;
        /// <summary>
        /// The list is indexed by BuyButtonType, so element 0 must be the cancel button and element
        /// 1 the buy button.
        /// </summary>
        [SerializeField] private List<CommonButton> _buttons;
        #endregion

        #region IDataContextTypeの実装
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ShopItemBuyMultipleDialogModel);
            }
        }
        #endregion

        #region プロパティ
        public ShopItemBuyMultipleDialogModel ViewModel
        {
            get
            {
                return (ShopItemBuyMultipleDialogModel)DataContext;
            }
        }
        #endregion

        private void OnStart()
        {
            // When a new model is assigned, the whole refresh runs again. It is skipped while the
            // context is null.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                this.SetBindingThis(this.ViewModel);
                this.SetPostItemQuantityInInventory(this.ViewModel?.PostItemQuantityInInventory);
                this.SetCanBuy(this.ViewModel?.CanBuy ?? default);
                this.SetSalesItem(this.ViewModel?.SalesItem);
                this.SetPreItemQuantityInInventory(this.ViewModel?.PreItemQuantityInInventory);
                this.SetSelectedQuantity(this.ViewModel?.SelectedQuantity ?? 0);
                this.SetPrice(this.ViewModel?.Price);
            });
            // Each model property updates only its own widget. A MaxQuantity change does nothing
            // here, because the slider bounds are set only in SetBindingThis.
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ShopItemBuyMultipleDialogModel.PostItemQuantityInInventory):
                        {
                            this.SetPostItemQuantityInInventory(this.ViewModel?.PostItemQuantityInInventory);
                            return;
                        }
                    case nameof(ShopItemBuyMultipleDialogModel.CanBuy):
                        {
                            this.SetCanBuy(this.ViewModel?.CanBuy ?? default);
                            return;
                        }
                    case nameof(ShopItemBuyMultipleDialogModel.SalesItem):
                        {
                            this.SetSalesItem(this.ViewModel?.SalesItem);
                            return;
                        }
                    case nameof(ShopItemBuyMultipleDialogModel.PreItemQuantityInInventory):
                        {
                            this.SetPreItemQuantityInInventory(this.ViewModel?.PreItemQuantityInInventory);
                            return;
                        }
                    case nameof(ShopItemBuyMultipleDialogModel.MaxQuantity):
                        {
                            return;
                        }
                    case nameof(ShopItemBuyMultipleDialogModel.SelectedQuantity):
                        {
                            this.SetSelectedQuantity(this.ViewModel?.SelectedQuantity ?? 0);
                            return;
                        }
                    case nameof(ShopItemBuyMultipleDialogModel.Price):
                        {
                            this.SetPrice(this.ViewModel?.Price);
                            return;
                        }
                    default:
                        break;
                }
            });
            // Applies a model that is already present when Start runs, because the subscriptions
            // above react only to later events.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetPostItemQuantityInInventory(this.ViewModel?.PostItemQuantityInInventory);
                this.SetCanBuy(this.ViewModel?.CanBuy ?? default);
                this.SetSalesItem(this.ViewModel?.SalesItem);
                this.SetPreItemQuantityInInventory(this.ViewModel?.PreItemQuantityInInventory);
                this.SetSelectedQuantity(this.ViewModel?.SelectedQuantity ?? 0);
                this.SetPrice(this.ViewModel?.Price);
            }
        }

        /// <summary>
        /// The enum value is cast to an index into _buttons.
        /// </summary>
        private CommonButton CancelButton
        {
            get
            {
                return _buttons[(int)BuyButtonType.CancelButton];
            }
        }

        private CommonButton BuyButton
        {
            get
            {
                return _buttons[(int)BuyButtonType.BuyButton];
            }
        }

        protected override void StartInternal()
        {
            // OnStart runs before these labels are set. The buy label is set separately in
            // SetBindingThis.
            this.OnStart();
            _quantityLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ShopItemBuyMultipleDialog.Quantity; 
            CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel; 
        }

        /// <summary>
        /// The slider minimum of 1 matches the lower bound the model uses. The maximum is copied
        /// from MaxQuantity once, at bind time.
        /// </summary>
        private void SetBindingThis(ShopItemBuyMultipleDialogModel value)
        {
            _quantitySlider.minValue = 1;
            _quantitySlider.maxValue = value.MaxQuantity;

            base.DataContextDisposables.Add(
                this.BuyButton.Click.Subscribe(() =>
                {
                    // The buy flow is started and not awaited, so the click handler returns at
                    // once.
                    TaskHelper.StartCoroutine(this.BuyMultipleIterator(value), null).FireAndForget();
                }),

                this.CancelButton.Click.Subscribe(() =>
                {
                    Close(null);
                }),

                this._increaseButton.Click.Subscribe(() =>
                {
                    // Both steps go through the model's setter, which applies its bounds.
                    // SetSelectedQuantity also disables these buttons at the bounds.
                    value.SelectedQuantity++;
                }),

                this._decreaseButton.Click.Subscribe(() =>
                {
                    value.SelectedQuantity--;
                }),

                this._quantitySlider.onValueChanged.AsObservable().Subscribe(x =>
                {
                    // The slider's float value is truncated to long before it reaches the model.
                    value.SelectedQuantity = (long)x;
                }),

                this._quantityInputField.onEndEdit.AsObservable().Subscribe(_ =>
                {
                    // The text is read only when editing ends, and the parsed number goes through
                    // the same bounded setter.
                    value.SelectedQuantity = _quantityInputField.ParseInt((int)value.SelectedQuantity);
                }));

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Buy; 
            // The description names the cost currency by its formatted code.
            var code = value.Price.Code.Format();
            _descriptionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ShopItemBuyMultipleDialog.BuyItemFormat, code);
            _preLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ShopItemBuyMultipleDialog.BeforeBuy; 
            _postLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ShopItemBuyMultipleDialog.AfterBuy; 
            BuyButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Buy;
        }

        private void SetSalesItem(RewardPlan value)
        {
            _thumbnailContent.DataContext = value;
            _nameText.text = value.GetDisplayName();
        }

        /// <summary>
        /// Hides the before-and-after group when the model has no inventory count, which happens
        /// when the item has no stackable holder.
        /// </summary>
        private void SetPreItemQuantityInInventory(long? value)
        {
            _rewardQuantityGroup.SetActive(value != null);
            if (value != null)
            {
                _preQuantityValueText.text = value.Value.ToSeparateString();
            }
        }

        private void SetPostItemQuantityInInventory(long? value)
        {
            if (value != null)
            {
                _postQuantityValueText.text = value.Value.ToSeparateString();
            }
        }

        private void SetPrice(PointShopConfirmationParameterContentModel value)
        {
            _priceContent.DataContext = value;
        }

        /// <summary>
        /// Setting the slider value raises its onValueChanged, which writes the number back to the
        /// model. The buttons are enabled by comparing against the slider bounds. For example, with
        /// a maximum of 5, a value of 5 disables plus and enables minus, and with a maximum of 1
        /// both are disabled.
        /// </summary>
        private void SetSelectedQuantity(long value)
        {
            _quantityInputField.text = value.ToString();
            _quantitySlider.value = (float)value;
            _increaseButton.Interactable = value < _quantitySlider.maxValue;
            _decreaseButton.Interactable = value > _quantitySlider.minValue;
        }

        private void SetCanBuy(bool value)
        {
            BuyButton.Interactable = value;
        }

        /// <summary>
        /// Yields the validation task before reading its Result. A false result ends the coroutine
        /// without closing, so the dialog stays open for another try. Otherwise it waits for the
        /// purchase and closes with the quantity cast to int.
        /// </summary>
        private IEnumerator BuyMultipleIterator(ShopItemBuyMultipleDialogModel value)
        {
            var validate = this.ValidateBuyAbilityAndConfirmAsync(value.ShopItem, value.CostCode, value.SelectedQuantity);
            yield return validate;
            if (!validate.Result)
            {
                yield break;
            }
            yield return value.BuyShopItemAsync();
            Close((int)value.SelectedQuantity);
        }

        /// <summary>
        /// The member order must match the order of _buttons in the inspector.
        /// </summary>
        private enum BuyButtonType
        {
            CancelButton,
            BuyButton,
        }
    }
}
