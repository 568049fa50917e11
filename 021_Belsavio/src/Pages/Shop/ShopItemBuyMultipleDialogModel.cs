/*
 * Holds the state of the multi-buy dialog: the item, the cost currency, the price model, the owned
 * count before and after buying, the chosen quantity, and whether buying is allowed. The
 * constructor picks charge-coin or loyalty pricing, follows the item's stackable holder so the
 * owned count tracks the inventory, works out MaxQuantity, and then sets the quantity. Setting
 * SelectedQuantity refreshes Price, the after-buy count and CanBuy. Setting
 * PreItemQuantityInInventory refreshes the after-buy count. Each change raises a PropertyChanged
 * event that the dialog listens to. The constructor sets Price before MaxQuantity and MaxQuantity
 * before SelectedQuantity, because each later step reads the earlier one.
 */
namespace Belsavio.Pages.Shop
{
    using System;
    using System.ComponentModel;

    using WelneLio;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;

    using Belsavio.DataModels;
    using Belsavio.Models;
    using Belsavio.Pages.PointShop;
	
    public class ShopItemBuyMultipleDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// The two notified values sit in one struct field. Passing them by ref lets SetProperty
        /// write into the struct stored in this field, not into a copy.
        /// </summary>
        private NotifyRecord _value;
        private readonly ShopModel _shopModel;
        /// <summary>
        /// Starts at 1, so an after-buy count computed in the constructor before SelectedQuantity
        /// is assigned already uses a quantity of 1.
        /// </summary>
        private long _selectedQuantity = 1;

        #region 通知プロパティ
        #endregion
        #region 通知メソッド
        #endregion
        #region Functionインターフェース

        #endregion

        #region プロパティ

        private static readonly PropertyChangedEventArgs PostItemQuantityInInventoryProperty = new PropertyChangedEventArgs(nameof(PostItemQuantityInInventory));

        public long? PostItemQuantityInInventory
        {
            get { return _value.PostItemQuantityInInventory; }
            set { SetProperty(ref _value.PostItemQuantityInInventory, value, PostItemQuantityInInventoryProperty); }
        }

        private static readonly PropertyChangedEventArgs CanBuyProperty = new PropertyChangedEventArgs(nameof(CanBuy));

        public bool CanBuy
        {
            get { return _value.CanBuy; }
            set { SetProperty(ref _value.CanBuy, value, CanBuyProperty); }
        }

        public ShopItem ShopItem { get; private set; }
        public ParameterCode CostCode { get; private set; }
        public RewardPlan SalesItem { get; private set; }

        #region item_quantity_in_inventory
        private long? _preItemQuantityInInventory;
        private static readonly PropertyChangedEventArgs ItemQuantityInInventoryProperty = new PropertyChangedEventArgs(nameof(PreItemQuantityInInventory));

        public long? PreItemQuantityInInventory
        {
            get { return _preItemQuantityInInventory; }
            set
            {
                // The after-buy count is recomputed only when SetProperty reports a change.
                if (SetProperty(ref _preItemQuantityInInventory, value, ItemQuantityInInventoryProperty))
                {
                    UpdatePostItemQuantityInInventory();
                }
            }
        }

        #endregion

        #region max_quantity
        public long MaxQuantity { get; private set; }
        #endregion

        #region selected_quantity
        private static readonly PropertyChangedEventArgs SelectedQuantityProperty = new PropertyChangedEventArgs(nameof(SelectedQuantity));

        public long SelectedQuantity
        {
            get { return _selectedQuantity; }
            set
            {
                // Passes 1 and MaxQuantity as the bounds to ClampProperty. Price, the after-buy
                // count and CanBuy are refreshed only when it reports a change.
                if (_PropertyChanged.ClampProperty(ref _selectedQuantity, value, 1, MaxQuantity, SelectedQuantityProperty.PropertyName, this))
                {
                    Price.SetSelectedQuantity(_selectedQuantity);
                    UpdatePostItemQuantityInInventory();
                    UpdateCanBuy();
                }
            }
        }
        #endregion
        public PointShopConfirmationParameterContentModel Price { get; private set; }
        #endregion

        public ShopItemBuyMultipleDialogModel(ShopModel shopModel, ShopItem content, ParameterCode code, int? max = null, int? quantity = null)
        {
            _shopModel = shopModel;
            ShopItem = content;
            CostCode = code;
            SalesItem = ShopItem.ToRewardPlan();

            // A CostCode of ChargeCoin uses the charge-coin fields. Any other code uses the
            // loyalty-point fields. A missing selling price becomes 0.
            Price = CostCode == ParameterCode.ChargeCoin
                  ? new PointShopConfirmationParameterContentModel(code, content.ChargeCoin, content.Info.SellingInfo.ChargeCoin ?? 0)
                  : new PointShopConfirmationParameterContentModel(code, content.LoyaltyPoint, content.Info.SellingInfo.LoyaltyPoint ?? 0);


            // Without a stackable holder, there is no inventory count to show, and the pre-buy
            // count stays null.
            var holder = ShopItem.GetStackable();
            if (holder != null)
            {
                Disposables.Add(
                    holder.Changed.Subscribe(x =>
                    {
                        var changedItem = holder.Item;
                        // A holder with no item counts as owning 0.
                        PreItemQuantityInInventory = changedItem?.Quantity ?? 0;
                    }));
                var item = holder.Item;
                PreItemQuantityInInventory = item?.Quantity ?? 0;
            }
            else
            {
                PreItemQuantityInInventory = null;
            }
            // An explicit max replaces the computed one, which depends on Price already being set
            // above.
            MaxQuantity = max ?? GetMaxBuyableQuantity();
            SelectedQuantity = quantity ?? 1;
            // Called directly because the setter refreshes CanBuy only on a change, and a quantity
            // of 1 already equals the field's starting value.
            UpdateCanBuy();
        }

        /// <summary>
        /// Buys the shop item of a required consumable, through the game's shop.
        /// </summary>
        public ShopItemBuyMultipleDialogModel(RequirementConsumable requirement, ParameterCode code)
            : this(MainScene.Current.DialogModelFactory.ShopModel, requirement.ShopItem, code)
        {
        }

        private void UpdateCanBuy()
        {
            // The check uses the affordable maximum, not MaxQuantity. For example, with
            // PreQuantity 1000 and Price 300, up to 3 can be bought, so a selection of 4 sets
            // CanBuy to false.
            CanBuy = SelectedQuantity > 0 && !(GetMaxBuyableQuantity() < SelectedQuantity); // 1つも購入できない場合は購入できない。所持数が足りなくて購入できない場合は購入できない。
        }

        private long GetMaxBuyableQuantity()
        {
            // Integer division rounds down. For example, 1000 / 300 gives 3.
            return Price.PreQuantity / Price.Price;
        }

        private void UpdatePostItemQuantityInInventory()
        {
            // For example, a pre-buy count of 5 with 3 selected gives 8. A null pre-buy count
            // stays null.
            PostItemQuantityInInventory = PreItemQuantityInInventory != null ? PreItemQuantityInInventory.Value + SelectedQuantity : (long?)null;
        }

        public System.Threading.Tasks.Task BuyShopItemAsync()
        {
            // The quantity is narrowed to int for the shop call.
            return _shopModel.BuyShopItemAsync(ShopItem.Id, ShopItem.ItemType, CostCode, (int)SelectedQuantity);
        }

        struct NotifyRecord
        {
            public long? PostItemQuantityInInventory;
            public bool CanBuy;
        }
    }
}
