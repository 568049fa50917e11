/*
 * Wraps an item master as a purchasable shop entry. The constructor pulls the charge-coin,
 * loyalty-point and user holders from the SyncRepository. Balances and buy checks read those
 * holders' current Item on every call. Buy ability is delegated to the item info together with the
 * balance for the chosen currency. The class also locates the player's matching inventory stack
 * and builds a reward plan, both chosen by item type.
 */
using Enum;
using WelneLio.Inventories;
using GeneratedCommon;
using Master;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 購入対象のアイテムを表すクラス
    /// </summary>
    public class ShopItem : IShopItem
    {
        private IItemMaster _item;
        private readonly SyncRepository _repository;
        /// <summary>
        /// These holders are fetched once, but their Item is read on each access, so later balance
        /// changes are seen.
        /// </summary>
        private readonly INotifyItemChangedItem<ParameterIndexedValue> _chargeCoinHolder;
        private readonly INotifyItemChangedItem<ParameterIndexedValue> _loyaltyPointHolder;
        private readonly INotifyItemChangedItem<User> _userHolder;

        public IItemMaster Master { get => _item; }
        public int Id { get => ((IIdentifiable)Master).Id.AsInt(); }
        public string Name { get => Master.Info.Name; }
        public ItemMasterType ItemType { get => _item.ItemType; }
        public ConsumableGroupType GroupType { get => _item.GroupType; }
        public ItemInfo Info { get => _item.Info; }
        /// <summary>
        /// True unless the loyalty check reports LackOfAllianceLevel. Other failures, such as too
        /// few points, still count as having reached the level.
        /// </summary>
        public bool ArrivalAllianceLevel { get => GetBuyAbility(ParameterCode.Loyalty) != BuyAbility.LackOfAllianceLevel; }

        public ShopItem(IItemMaster item, SyncRepository repository)
        {
            _item = item;
            _repository = repository;
            _chargeCoinHolder = repository.Points.ChargeCoinHolder();
            _loyaltyPointHolder = repository.Points.LoyaltyPointHolder();
            _userHolder = repository.UserRepository.User;
        }

        public bool ForSale { get => Info.ForSale; }
        /// <summary>
        /// A missing alliance level reads as 0.
        /// </summary>
        public int RequiredAllianceLevel { get => Info.AllianceLevel ?? 0; }

        public bool ForSaleBy(ParameterCode code)
            => Info.ForSaleBy(code);

        public BuyAbility GetBuyAbility(ParameterCode code)
        {
            // Any code other than ChargeCoin is checked against the loyalty balance.
            var value = code == ParameterCode.ChargeCoin ? ChargeCoin : LoyaltyPoint;
            return Master.Info.GetBuyAbility(code, value, _userHolder.Item);
        }

        public long? GetPrice(ParameterCode code)
        {
            // Returns null when the item has no selling info, and 0 for a code with no price
            // field, so null and 0 mean different things to callers.
            if (code == ParameterCode.ChargeCoin)
                return Info.SellingInfo?.ChargeCoin;
            else if (code == ParameterCode.Loyalty)
                return Info.SellingInfo?.LoyaltyPoint;
            else
                return 0;
        }
        /// <summary>
        /// A null holder item reads as a zero balance, and the same rule applies to LoyaltyPoint.
        /// </summary>
        public long ChargeCoin { get => _chargeCoinHolder.Item?.Value ?? 0; }
        public long LoyaltyPoint { get => _loyaltyPointHolder.Item?.Value ?? 0; }

        public INotifyItemChangedItem<IStackable> GetStackable()
        {
            // Only consumables, enhancers, materials and treasure boxes get a holder. Equipment
            // and any other type return null.
            switch (ItemType)
            {
                case ItemMasterType.Consumable:
                    // Selects the inventory entry whose MasterId equals this item's Id and exposes
                    // it as IStackable.
                    return InventoryItemHolder.GetItemHolder<Consumable, IStackable>(_repository.Consumables, x => x.MasterId == Id, x => x);
                case ItemMasterType.Enhancer:
                    return InventoryItemHolder.GetItemHolder<Enhancer, IStackable>(_repository.Enhancers, x => x.MasterId == Id, x => x);
                case ItemMasterType.Material:
                    return InventoryItemHolder.GetItemHolder<Material, IStackable>(_repository.Materials, x => x.MasterId == Id, x => x);
                case ItemMasterType.TreasureBox:
                    return InventoryItemHolder.GetItemHolder<TreasureBox, IStackable>(_repository.TreasureBoxes, x => x.MasterId == Id, x => x);
                default:
                    return null;
            }
        }

        public RewardPlan ToRewardPlan()
        {
            // Each plan is built from this item's Id and bound to the master repository through
            // With. Types not listed yield null.
            switch (ItemType)
            {
                case ItemMasterType.Consumable:
                    return new RewardPlanConsumable(1, Id).With(_repository.Masters);
                case ItemMasterType.Enhancer:
                    return new RewardPlanEnhancer(1, Id, 1).With(_repository.Masters);
                case ItemMasterType.Equipment:
                    return new RewardPlanEquipment(1, Id, 1).With(_repository.Masters);
                case ItemMasterType.Material:
                    return new RewardPlanMaterial(1, Id).With(_repository.Masters);
                case ItemMasterType.TreasureBox:
                    return new RewardPlanTreasureBox(1, Id).With(_repository.Masters);
                default:
                    return null;
            }
        }
    }
}
