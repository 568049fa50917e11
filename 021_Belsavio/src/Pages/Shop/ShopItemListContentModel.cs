/*
 * View model for one shop item row. Most properties read straight through to the ShopItem, so only
 * Quantity raises change notifications. On first attach it finds the item's stack holder,
 * subscribes to its Changed stream and then reads the current count, which keeps the held number
 * current while the row is bound. The ShopModel passed in is kept and exposed so the row view can
 * build its buy dialog from it.
 */
using System;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using UniRx;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Shop
{
    /// <summary>
    /// ショップ画面　アイテム　View Model
    /// </summary>
    public class ShopItemListContentModel : DisposeOnDetachingBindableBase, IShopContentModel
    {
        /// <summary>
        /// Backing field for Quantity; it stays 0 when the item has no stack holder.
        /// </summary>
        private long _quantity;
        private ShopModel _shopModel;

        public ShopItemListContentModel(ShopItem item, ShopModel model)
        {
            this._shopModel = model;
            Item = item;
        }

        public ShopItem Item { get; private set; }

        #region BindingProperties

        /// <summary>
        /// アイテム名を取得します。
        /// </summary>
        public string Name => Item.Info.Name;

        /// <summary>
        /// 所持数をセットします。
        /// </summary>
        public long Quantity
        {
            get => _quantity;
            // Private setter: only the stack holder handling in OnFirstAttaching changes it, and
            // SetProperty notifies the bound view.
            private set => SetProperty(ref _quantity, value);
        }

        /// <summary>
        /// アイテム詳細を取得します。
        /// </summary>
        public string Description => Item.Info.Description;

        /// <summary>
        /// チャージコインの販売価格を取得します。
        /// </summary>
        public long? ChargeCoinPrice => Item.GetPrice(Belsavio.DataModels.ParameterCode.ChargeCoin);

        /// <summary>
        /// ロイヤリティポイントの販売価格を取得します。
        /// </summary>
        public long? LoyaltyPointPrice => Item.GetPrice(Belsavio.DataModels.ParameterCode.Loyalty);
        
        /// <summary>
        /// チャージコインで販売可能かを取得します。
        /// </summary>
        public bool ForSaleByChargeCoin => Item.ForSaleBy(Belsavio.DataModels.ParameterCode.ChargeCoin);

        /// <summary>
        /// ロイヤリティポイントで販売可能かを取得します。
        /// </summary>
        public bool ForSaleByLoyaltyPoint => Item.ForSaleBy(Belsavio.DataModels.ParameterCode.Loyalty);

        /// <summary>
        /// These are plain read-through getters. The view's lock overlay and required-level text
        /// come from them, and they raise no notification if the item changes.
        /// </summary>
        public bool ArrivalAllianceLevel => Item.ArrivalAllianceLevel;

        public int RequiredAllianceLevel => Item.RequiredAllianceLevel;

        public long ChargeCoin => Item.ChargeCoin;

        public long LoyaltyPoint => Item.LoyaltyPoint;

        #endregion

        #region DisposeOnDetachingBindableBase Methods

        /// <inheritdoc />
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // If the item has no stack holder, no subscription is made and Quantity keeps its
            // initial 0.
            var holder = Item.GetStackable();
            if (holder != null)
            {
                // Subscribing before the first read means a change between the two is not missed.
                // A holder with no item counts as 0. The subscription goes into Disposables.
                Disposables.Add(holder.Changed.Subscribe(x =>
                {
                    var changedItem = holder.Item;
                    Quantity = changedItem?.Quantity ?? 0;
                }));

                var item = holder.Item;
                Quantity = item?.Quantity ?? 0;
            }
        }

        #endregion

        #region Sub

        private Task BuyShopItemAsync(int id, Belsavio.DataModels.ItemMasterType type, Belsavio.DataModels.ParameterCode parameterCode, int quantity)
        {
            return _shopModel.BuyShopItemAsync(id, type, parameterCode, quantity);
        }

        /// <summary>
        /// The shop this item is bought from.
        /// </summary>
        public ShopModel ShopModel => _shopModel;
        #endregion


    }
}
