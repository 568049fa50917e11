/*
 * Shows one shop item row. Its binding properties copy the row model's name, held count,
 * description, prices, sale flags and alliance lock straight into UI texts and objects. When a
 * data context arrives, the thumbnail is chosen by item type and both buy buttons are wired to a
 * purchase flow for their currency. That flow runs as a coroutine wrapped in a Task. It opens a
 * quantity dialog built from the row model's shop and item, and only when the dialog ends with a
 * non-null result does it let that dialog model carry out the purchase.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.ResourceModel;
using UniRx;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Shop
{
    /// <summary>
    /// ショップ画面　アイテムリスト表示
    /// </summary>
    [DataContextType(typeof(ShopItemListContentModel))]
    public partial class ShopItemListContent : CommonView, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        #region Inspector

        [SerializeField] private ContentControl _thumbnailContent;

        [SerializeField] private Text _nameText;
        [SerializeField] private Text _quantityLabelText;
        [SerializeField] private Text _quantityText;
        [SerializeField] private Text _descriptionText;

        [SerializeField] private CommonButton _chargeCoinButton;
        [SerializeField] private Text _chargeCoinValueText;

        [SerializeField] private CommonButton _loyaltyButton;
        [SerializeField] private Text _loyaltyValueText;

        [SerializeField] private GameObject _loyaltyLockedGroup;
        [SerializeField] private Text _loyaltyLockedText;

        #endregion

        #region Accessor

        Type IDataContextType.DataContextType => typeof(ShopItemListContentModel);

        #endregion

        #region BindingProperties

        /// <summary>
        /// 所持数をセットします。
        /// </summary>
        [BindingProperty("Quantity")]
        public long Quantity
        {
            // The model reports 0 when there is no stack holder or held item, so a 0 is shown
            // rather than an empty text.
            set => _quantityText.text = value.ToSeparateString();
        }

        /// <summary>
        /// アイテム名をセットします。
        /// </summary>
        [BindingProperty("Name")]
        public string Name
        {
            set => _nameText.text = value;
        }

        /// <summary>
        /// アイテム詳細をセットします。
        /// </summary>
        [BindingProperty("Description")]
        public string Description
        {
            set => _descriptionText.text = value;
        }
        /// <summary>
        /// チャージコインの販売価格をセットします。
        /// </summary>

        [BindingProperty("ChargeCoinPrice")]
        public long? ChargeCoinPrice
        {
            set
            {
                // A null price leaves the previous text in place. Whether the button shows at all
                // is controlled separately by ForSaleByChargeCoin.
                if (value.HasValue)
                {
                    _chargeCoinValueText.text = value.Value.ToSeparateString();
                }
            }
        }

        /// <summary>
        /// ロイヤリティポイントの販売価格をセットします。
        /// </summary>
        [BindingProperty("LoyaltyPointPrice")]
        public long? LoyaltyPointPrice
        {
            set
            {
                // As with the charge coin price, a null value leaves the old text unchanged.
                if (value.HasValue)
                {
                    _loyaltyValueText.text = value.Value.ToSeparateString();
                }
            }
        }

        /// <summary>
        /// チャージコインで販売可能かをセットします。
        /// </summary>
        [BindingProperty("ForSaleByChargeCoin")]
        public bool ForSaleByChargeCoin
        {
            // Hides the whole button, not only its price, when the item cannot be bought with this
            // currency.
            set => _chargeCoinButton.gameObject.SetActive(value);
        }

        /// <summary>
        /// ロイヤリティポイントで販売可能かをセットします。
        /// </summary>
        [BindingProperty("ForSaleByLoyaltyPoint")]
        public bool ForSaleByLoyaltyPoint
        {
            set => _loyaltyButton.gameObject.SetActive(value);
        }

        [BindingProperty("ArrivalAllianceLevel")]
        public bool ArrivalAllianceLevel
        {
            // Inverted: the lock overlay is visible only while the required alliance level has not
            // been reached.
            set => _loyaltyLockedGroup.SetActive(!value);
        }

        [BindingProperty("RequiredAllianceLevel")]
        public int RequiredAllianceLevel
        {
            // Shown as a plain number with no separator formatting, unlike the prices and the held
            // count.
            set => _loyaltyLockedText.text = value.ToString();
        }

        #endregion

        #region CommonView Methods

        /// <inheritdoc />
        protected override void OnInitialized(CancellationToken ct)
        {
            // Fixed labels and click sounds are set once here; per-item values arrive later
            // through the binding properties.
            _quantityLabelText.text = ScriptLocalization.TermDefinition_Common.NumberHeld;
            _chargeCoinButton.Label = ScriptLocalization.TermDefinition_Common.Buy;
            _loyaltyButton.Label = ScriptLocalization.TermDefinition_Common.Buy;

            _chargeCoinButton.Sound = SoundEffectNames.Ok;
            _loyaltyButton.Sound = SoundEffectNames.Ok;
        }

        // 表示時の初期化
        private void OnDataInitialized(ShopItemListContentModel data)
        {
            // The thumbnail is set directly from the data here rather than through a binding
            // property.
            SetThumbnail(data);

            // Both subscriptions are registered in DataContextDisposables, so they belong to this
            // data context. Each click starts its own purchase flow, which the handler does not
            // await.
            DataContextDisposables.Add(_chargeCoinButton.Click.Subscribe(_ =>
            {
                BuyShopItemAsync(data, Belsavio.DataModels.ParameterCode.ChargeCoin).FireAndForget();
            }));

            DataContextDisposables.Add(_loyaltyButton.Click.Subscribe(_ =>
            {
                BuyShopItemAsync(data, Belsavio.DataModels.ParameterCode.Loyalty).FireAndForget();
            }));
        }

        #endregion

        #region Sub

        private void SetThumbnail(ShopItemListContentModel data)
        {
            // Only consumables and treasure boxes get a thumbnail. Master is cast to the type
            // matching ItemType, so the two must agree or the cast throws.
            switch (data.Item.ItemType)
            {
                case DataModels.ItemMasterType.Consumable:
                    var master = (DataModels.ConsumableMaster)data.Item.Master;
                    _thumbnailContent.DataContext = new ConsumableThumbnailContentModel(master)
                    {
                        ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
                    };
                    break;
                case DataModels.ItemMasterType.TreasureBox:
                    var treasureBox = (DataModels.TreasureBoxMaster)data.Item.Master;
                    _thumbnailContent.DataContext = new TreasureBoxThumbnailContentModel(treasureBox)
                    {
                        ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
                    };
                    break;
                // Any other item type leaves the thumbnail's DataContext as it was.
                default:
                    break;
            }
        }

        private Task BuyShopItemAsync(ShopItemListContentModel vm, Belsavio.DataModels.ParameterCode code)
        {
            // Adapts the iterator to a Task so the click handler can pass it to FireAndForget.
            return TaskHelper.StartCoroutine(BuyShopItemIterator(vm, code), null);
        }

        /// <summary>
        /// The quantity chosen in the item's quantity dialog is bought; a closed dialog buys nothing.
        /// </summary>
        private System.Collections.IEnumerator BuyShopItemIterator(ShopItemListContentModel vm, Belsavio.DataModels.ParameterCode code)
        {
            // The dialog model is built from the row model's ShopModel, its item and the chosen
            // currency, and it is also what performs the purchase afterwards.
            var dialogModel = new ShopItemBuyMultipleDialogModel(vm.ShopModel, vm.Item, code);
            var dialogTask = this.GetDialogGroup().ShowResultDialogAsync<int?>(dialogModel);
            yield return dialogTask;
            // Stops if the dialog task faulted or was cancelled, as well as on a null result. The
            // selected number itself is not read here, only tested for null.
            if (!dialogTask.IsCompletedSuccessfully || dialogTask.Result == null)
            {
                yield break;
            }
            // The coroutine waits for the purchase to finish before ending.
            yield return dialogModel.BuyShopItemAsync();
        }

        #endregion
    }
}
