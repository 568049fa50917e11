/*
 * Wraps one consumable item held in a ConsumableInventoryModel for the inventory and shop screens.
 * It exposes the item's master data, its held quantity and its prices, plus player-state queries
 * that decide whether the item may be used. Repositories, masters and field state are all reached
 * through the owning inventory model's parent on each access, so nothing is cached here. Buying
 * checks the balance of the matching currency holder against the master's buy rules. Using an item
 * is passed to the inventory model, and a world teleporter item then triggers a fresh login.
 */
namespace Belsavio.Models {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using WelneLio.Inventories;
    using Belsavio.DataModels;

    /// <summary>
    /// モデル：消費アイテムを表わします。
    /// </summary>
    public class ConsumableModel : ChildModelBase, IShopItem {

        #region Models

        /// <summary>
        /// Owning inventory model; every repository, master and field lookup below goes through its
        /// Parent, and item use is delegated to it.
        /// </summary>
        ConsumableInventoryModel _model;
        #endregion

        #region ゲッターのみのプロパティ

        /// <summary>
        /// These accessors read through _model.Parent each time, so they always see the current
        /// repository state.
        /// </summary>
        Belsavio.DataModels.UserRepository User { get { return _model.Parent.Repository.UserRepository; } }
        EquipmentRepository EquipmentRepository => _model.Parent.Repository.EquipmentRepository;
        InventoryCapacity BookmarkCapacity { get { return _model.Parent.Repository.BookmarkCapacity.Item; } }
        OffenseSoldierRepository OffenseSoldierRepository => _model.Parent.Repository.OffenseSoldierRepository;
        JobRepository Job => _model.Parent.Repository.JobRepository;
        SellingInfo SellingInfo => Item.ConsumableMaster.Info.SellingInfo;
        #endregion

        #region プロパティ

        /// <summary>
        /// スロット。
        /// </summary>
        public Consumable Item { get; private set; }


        /// <summary>
        /// アイテムを保持するオブジェクト。
        /// </summary>
        public INotifyItemChangedItem<Consumable> ItemHolder { get; private set; }
        /// <summary>
        /// Balance holders that GetBuyAbility reads; a holder with no item counts as a balance of
        /// 0.
        /// </summary>
        public INotifyItemChangedItem<ParameterIndexedValue> ChargeCoinHolder { get; private set; }
        public INotifyItemChangedItem<ParameterIndexedValue> LoyaltyPointHolder { get; private set; }
        #endregion

        #region メソッド

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <param name="model">親</param>
        /// <param name="item">スロットのアイテム</param>
        public ConsumableModel(
            ConsumableInventoryModel model,
            Consumable item,
            INotifyItemChangedItem<Consumable> itemHolder,
            INotifyItemChangedItem<ParameterIndexedValue> chargeCoinHolder,
            INotifyItemChangedItem<ParameterIndexedValue> loyaltyPointHolder
        ) {
            // 初期化します。
            this._model = model;
            this.Item = item;
            this.ItemHolder = itemHolder;
            this.ChargeCoinHolder = chargeCoinHolder;
            this.LoyaltyPointHolder = loyaltyPointHolder;
        }
        #endregion

        #region IItem
        public int MasterId {
            get { return this.Item.MasterId; }
        }

        public ConsumableMaster Master {
            get { return this.Item.ConsumableMaster; }
        }

        public string Name {
            get { return this.Item.ConsumableMaster.Info.Name; }
        }

        public string Description {
            get { return this.Item.ConsumableMaster.Info.Description; }
        }

        /// <summary>
        /// When the holder has no item, the quantity is reported as 0 instead of failing.
        /// </summary>
        public long Quantity {
            get { return this.ItemHolder.Item?.Quantity ?? 0; }
        }

        /// <summary>
        /// Null when the master has no selling info, meaning the item cannot be priced in that
        /// currency.
        /// </summary>
        public long? ChargeCoinPrice {
            get { return this.SellingInfo?.ChargeCoin; }
        }

        public long? LoyaltyPointPrice {
            get { return this.SellingInfo?.LoyaltyPoint; }
        }

        public bool CanUseInInventory {
            get { return this.Item.CanUseInInventory(); }
        }

        public int RequiredAllianceLevel {
            get { return this.Master.Info.AllianceLevel ?? 0; }
        }

        public bool ForSale {
            get { return this.Master.Info.ForSale; }
        }
        #endregion

        #region IShopItem
        /// <summary>
        /// このアイテムを購入するためのお金の種類による適性を返します。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public bool ForSaleBy(ParameterCode code) {
            return this.Master.Info.ForSaleBy(code);
        }

        /// <summary>
        /// このアイテムを購入するためのお金の種類ごとの値段と、購入可否を返します。
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public BuyAbility GetBuyAbility(ParameterCode code) {
            // Only ChargeCoin uses the charge coin balance; every other code uses the loyalty
            // point balance, and a holder without an item gives 0, so the purchase is judged
            // against an empty balance.
            var amount = code == ParameterCode.ChargeCoin
                ? this.ChargeCoinHolder.Item?.Value ?? 0
                : this.LoyaltyPointHolder.Item?.Value ?? 0;
            return this.Master.Info.GetBuyAbility(code, amount, this.User.User.Item);
        }
        #endregion

        public ValiantHero Hero => _model.Parent.Repository.Hero.Item;
        public ILevelParameter VipRankParameter => _model.GetVipRankParameter();

        public bool CanTeleport => _model.Parent.Field.CanTeleport;
        public bool IsAllianceLeader => User.User.Item.IsAllianceLeader;
        public bool HasAlliance => User.User.Item.HasAlliance;

        public BarrierUnusableReason BarrierUnusableReason {
            get => _model.Parent.Field.GetBarrierUnusableReason();
        }

        public bool HasPromotersJob => Job.PromotersJobs.Items.Any();
        public bool HasEnemyMarch => User.HasEnemyMarchFor(MarchTargetType.PlayerEmpire);

        /// <summary>
        /// True only when a positive quantity of reinforcement soldiers has been received.
        /// </summary>
        public bool HasReceivedReinforcement => OffenseSoldierRepository.ReceivedReinforcementSoldierQuantity > 0L;

        public IEnumerable<JobCapturing> CapturingJobs => Job.CapturingJobs.Items;

        public bool HasCapturingJob => CapturingJobs.Any();

        /// <summary>
        /// True when the player has their own march that joins someone, or sent
        /// reinforcements are present.
        /// </summary>
        public bool HasSentReinforcement {
            get {
                var isJoinedReinforcement = Job.MarchJobs.Items.Any(
                    x => x.Relationship == UserRelationship.Self &&
                          x.MarchType == MarchType.RallyAttack
                );

                var isSupportReinforcement = OffenseSoldierRepository.GetReinforcements(ReinforcementType.Sent).Any();

                return isJoinedReinforcement || isSupportReinforcement;
            }
        }

        public bool HasActivatingVip => _model.HasActivatingVip;

        /// <summary>
        /// Picks alliance boosts or personal boosts by the flag, then keeps those whose boosted
        /// parameter equals code; the filter runs lazily when the result is enumerated.
        /// </summary>
        public IEnumerable<IBoost> GetBoosts(
            ParameterCode code,
            bool isAllianceBoost = false
        ) {
            var targetConsumableType = isAllianceBoost
                ? ConsumableType.AllianceBoost
                : ConsumableType.Boost;
            return Parent.Repository.GetAllBoosts()
                .Where(x => x.BoostParameter == code && 
                               x.ConsumableType == targetConsumableType);
        }

        public CapacityExtensibility ValidateCapacity() {
            var extension = Master.ValueMaster;
            // Only capacity-extension items can extend a capacity; any other value master is
            // reported as Unable before any cast is attempted.
            if (extension.Discriminator != ConsumableValueMasterType.CapacityExtension) {
                return CapacityExtensibility.Unable;
            }

            return GetInventoryCapacity().Validate((ConsumableValueMasterCapacityExtension)extension);
        }

        InventoryCapacity GetInventoryCapacity() {
            // Maps the master's extension index to the capacity it enlarges; an index other than
            // Equipment or Bookmark throws ArgumentOutOfRangeException.
            switch (Master.Code.CapacityExtensionIndex) {
                case CapacityExtensionIndex.Equipment:
                    return EquipmentRepository.EquipmentCapacity.Item;
                case CapacityExtensionIndex.Bookmark:
                    return BookmarkCapacity;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// 消費アイテムを使用する
        /// </summary>
        /// <param name="type"></param>
        /// <param name="option"></param>
        /// <param name="quantity"></param>
        /// <param name="isSuppressIndicator"></param>
        /// <returns></returns>
        internal async Task<int> UseAsync(
            ItemUseType type,
            ItemUseOption option,
            int? quantity,
            bool isSuppressIndicator = false
        ) {
            // A null option is replaced with a no-op option so the master id can always be stamped
            // onto it before it is passed on.
            option = option ?? new ItemUseOptionNone();
            option.ItemMasterId = this.MasterId;

            var result = await this._model.UseAsync(type, option, quantity, isSuppressIndicator);
            // The master id is read back from the option after the call, and the consumable code
            // used for the teleport check comes from that id.
            var itemMasterId = (int?)option.ItemMasterId;
            var consumableCode = Parent.Masters.GetConsumable(itemMasterId).Code;

            // 使ったアイテムがワールドテレポートなら、再ログインを行う
            if (consumableCode.IsWorldTeleporter()) {
                // 再度ゲーム起動
                await this.GetLoginDataAsync();
            }

            return result;
        }

        async Task GetLoginDataAsync() {
            // Chat is saved before the re-login, so it is stored before the session is rebuilt.
            Parent.Chat.SaveAll();

            // 再度ゲームをスタート
            await Parent.Login.LoginAfterWorldTeleport();
        }

        /// <summary>
        /// 現在使用しているブースト(加速結界は除外)
        /// </summary>
        public ConsumableMaster ExpiresBoostMaster {
            get {
                // VIPのブーストはアイテムマスで引けないので個別除外
                if (Item.ConsumableMaster.Code.ParameterCode == ParameterCode.ActivateVip) return null;;

                // With no active boost job nothing can conflict, so the master lookup is skipped.
                var activeJobBoosts = Job.Jobs.Items.OfType<JobBoost>().ToArray();
                if (!activeJobBoosts.Any()) return null;

                var boost = _model.Parent.Masters.GetBoostMaster(Item.ConsumableMaster.Code.ParameterCode, false);
                foreach (var jobBoost in activeJobBoosts.Where(x =>
                    x.ConsumableType == ConsumableType.Boost || x.ConsumableType == ConsumableType.FixedBoost)) {
                    // Because ?? binds looser than ||, this reads as: with a boost master found,
                    // match when its AlternationGroup holds the job's parameter; with none found,
                    // match only on equal parameter codes. The first matching Boost or FixedBoost
                    // job, in job order, wins.
                    if (boost?.AlternationGroup.Contains(jobBoost.Code.ParameterCode.Value) ?? false ||
                        (boost == null && Item.ConsumableMaster.Code.ParameterCode.Value ==
                         jobBoost.Code.ParameterCode.Value)) {
                        return jobBoost.ConsumableMaster;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// 使用可能かどうか
        /// </summary>
        /// <returns></returns>
        public bool CanUse(ItemUseOption option) {
            // Only Acquisition items are checked; all other consumable types always pass.
            if (this.Master.Code.Type != ConsumableType.Acquisition) return true;

            // The Exp, FriendshipPoint and Energy checks require option to be an
            // ItemUseOptionValiant naming the target valiant.
            var code = this.Master.Code;

            // 強化レベルの場合
            if (code.ParameterCode == ParameterCode.Exp) {
                var valiant = GetValiant((ItemUseOptionValiant)option);
                // Exp cannot be added once the valiant is at its maximum level, e.g. Level 50 with
                // MaxLevel 50 gives false.
                if (valiant.MaxLevel == valiant.Level) return false;
            }

            // なかよし度
            if (code.ParameterCode == ParameterCode.FriendshipPoint) {
                var valiant = GetValiant((ItemUseOptionValiant)option);
                var expToNext = valiant.CreateFriendshipPointLevelParameter(valiant.Info.TemplateId).GetExpToNext();
                // Zero experience to the next friendship level is treated as nothing left to gain,
                // so the item is refused.
                if (expToNext == 0) return false;
            }

            // 兵力
            if (code.ParameterCode == ParameterCode.Energy) {
                var valiant = GetValiant((ItemUseOptionValiant)option);
                // Energy is refused when the current amount already reaches capacity, e.g. Current
                // 100 with Capacity 100 gives false, while 99 gives true.
                if (valiant.Energy.Capacity <= valiant.Energy.Current) return false;
            }
            
            // リソース
            if (code.ParameterCode.IsResource) {
                // For resource items the granted quantity comes from the acquisition value master,
                // and the inventory model decides whether adding it would overflow that resource
                // type.
                var extension = (ConsumableValueMasterAcquisition) this.Master.ValueMaster;
                if (_model.IsOverflow(code.ParameterCode.ResourceType, extension.Quantity)) {
                    return false;
                }
            }

            return true;
        }

        Valiant GetValiant(ItemUseOptionValiant option) =>
            _model.Parent.Valiant.GetValiantHolder(option.ValiantId).Item;

        /// <summary>
        /// Only ChargeCoin and Loyalty have prices; any other currency code returns null.
        /// </summary>
        public long? GetPrice(ParameterCode code) {
            if (code == ParameterCode.ChargeCoin) {
                return ChargeCoinPrice;
            }
            if (code == ParameterCode.Loyalty) {
                return LoyaltyPointPrice;
            }
            return null;
        }
    }
}
