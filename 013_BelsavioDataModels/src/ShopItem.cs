/*
 * Presents one item master as a shop entry for the current user. The constructor captures the
 * user's charge coin holder, loyalty point holder and user holder once, and the purchase checks
 * read their current values on each call. The item type decides which inventory GetStackable
 * searches and which reward plan ToRewardPlan builds.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels {
    public class ShopItem : IShopItem {
        public ShopItem(IItemMaster item, SyncRepository repository) {
            _item = item;
            _repository = repository;
            _chargeCoinHolder = repository.Points.ChargeCoinHolder();
            _loyaltyPointHolder = repository.Points.LoyaltyPointHolder();
            _userHolder = repository.UserRepository.User;
        }

        public IItemMaster Master => _item;
        public int Id => ((IIdentifiable)Master).Id.AsInt();
        public string Name => Master.Info.Name;
        public ItemMasterType ItemType => _item.ItemType;
        public ConsumableGroupType GroupType => _item.GroupType;
        public ItemInfo Info => _item.Info;
        public bool ForSale => Info.ForSale;
        /// <summary>
        /// A missing alliance level counts as 0.
        /// </summary>
        public int RequiredAllianceLevel => Info.AllianceLevel ?? 0;
        /// <summary>
        /// True unless buying with loyalty points is refused for lack of alliance level.
        /// </summary>
        public bool ArrivalAllianceLevel => GetBuyAbility(ParameterCode.Loyalty) != BuyAbility.LackOfAllianceLevel;

        public bool ForSaleBy(ParameterCode code) => Info.ForSaleBy(code);

        /// <summary>
        /// ChargeCoin is checked against the charge coin balance; every other code is checked
        /// against the loyalty point balance.
        /// </summary>
        public BuyAbility GetBuyAbility(ParameterCode code) {
            var money = code == ParameterCode.ChargeCoin ? ChargeCoin : LoyaltyPoint;
            return Master.Info.GetBuyAbility(code, money, _userHolder.Item);
        }
        /// <summary>
        /// Null when the item has no selling info; codes other than charge coin and loyalty return
        /// 0 rather than null.
        /// </summary>
        public long? GetPrice(ParameterCode code) {
            if (code == ParameterCode.ChargeCoin) return Info.SellingInfo?.ChargeCoin;
            if (code == ParameterCode.Loyalty) return Info.SellingInfo?.LoyaltyPoint;
            return 0;
        }

        /// <summary>
        /// Zero when the holder has no current value.
        /// </summary>
        public long ChargeCoin => _chargeCoinHolder.Item?.Value ?? 0;
        public long LoyaltyPoint => _loyaltyPointHolder.Item?.Value ?? 0;

        private readonly IItemMaster _item;
        
        private readonly SyncRepository _repository;
        private readonly INotifyItemChangedItem<ParameterIndexedValue> _chargeCoinHolder;
        private readonly INotifyItemChangedItem<ParameterIndexedValue> _loyaltyPointHolder;
        private readonly INotifyItemChangedItem<User> _userHolder;

        /// <summary>
        /// Finds the stack whose MasterId matches this item's Id, in the inventory for the item
        /// type; Equipment and any other type have no stack and return null.
        /// </summary>
        public INotifyItemChangedItem<IStackable> GetStackable() {
            switch (ItemType) {
                case ItemMasterType.Consumable:
                    return _repository.Consumables.GetItemHolder(x => x.MasterId == Id, x => (x as IStackable));
                case ItemMasterType.Enhancer:
                    return _repository.Enhancers.GetItemHolder(x => x.MasterId == Id, x => (x as IStackable));
                case ItemMasterType.Material:
                    return _repository.Materials.GetItemHolder(x => x.MasterId == Id, x => (x as IStackable));
                case ItemMasterType.TreasureBox:
                    return _repository.TreasureBoxes.GetItemHolder(x => x.MasterId == Id, x => (x as IStackable));
            }
            return null;
        }

        /// <summary>
        /// Every plan is built from the literal 1 and this item's Id, with an extra 1 for Enhancer
        /// and Equipment, and is given the master repository; unhandled types give null.
        /// </summary>
        public RewardPlan ToRewardPlan() {
            switch (ItemType) {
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
