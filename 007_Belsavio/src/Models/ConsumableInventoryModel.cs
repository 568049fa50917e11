/*
 * Exposes the player's consumables, jobs, points and VIP state by reading through the parent's
 * synchronized repository, and sends item use and world lookups to the parent's API. Regular and
 * VIP consumable queries share one private filter, which wraps each item in a ConsumableModel with
 * a holder that tracks changes, plus holders for charge coins and loyalty points. Using an item
 * first resolves its master so that the quantity sent matches whether the item allows multiple
 * use.
 */
using Belsavio.DataModels;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class ConsumableInventoryModel : ChildModelBase
    {
        ///////////////////////////////////////////////////////
        // リポジトリ
        ///////////////////////////////////////////////////////
        IConsumableRepository Repository => Parent.Repository.ConsumableRepository;

        SyncRepository SyncRepository => Parent.Repository;

        ///////////////////////////////////////////////////////
        // 消費アイテム
        ///////////////////////////////////////////////////////
        internal INotifyItemChangedInventory<Consumable> Consumables => Parent.Repository.Consumables;

        InventoryItemHolder<Consumable> GetConsumableHolder(int masterId) => InventoryItemHolder.GetItemHolder(Parent.Repository.Consumables, masterId);

        /// <summary>
        /// A VIP holder does not use the shared holder factory. It listens to used-VIP changes and
        /// fetches the item again from the VIP repository by master id.
        /// </summary>
        InventoryItemHolder<Consumable> GetVipConsumableHolder(int masterId) => new InventoryItemHolder<Consumable>(Parent.Repository.UsedVipConsumables.Changed, () => Parent.Repository.VipRepository.GetVipConsumable(masterId));

        internal ICurrentRepository CurrentRepository => Parent.Repository.Current;

        public INotifyItemChangedInventory<Job> Jobs => Parent.Repository.Jobs;

        public InventoryItemHolder<Job> GetJobHolder(int id) => InventoryItemHolder.GetItemHolder(Parent.Repository.Jobs, id);

        internal INotifyItemChangedInventory<ParameterIndexedValue> Points => Parent.Repository.Points;

        public IEnumerable<ConsumableModel> GetConsumables(ConsumableExtractType extractType,
            ConsumableGroupType? groupType = null, ConsumableType[] types = null, ParameterCode? pCode = null, int? variation = null)
            => GetConsumables(Repository.GetConsumables(extractType), groupType, types, pCode, variation,
            x => GetConsumableHolder(x.MasterId));

        public IEnumerable<ConsumableModel> GetVipConsumables(
            ConsumableGroupType? groupType = null, ConsumableType[] types = null, ParameterCode? pCode = null, int? variation = null)
            => GetConsumables(Parent.Repository.VipRepository.GetVipConsumables(), groupType, types, pCode, variation,
            x => GetVipConsumableHolder(x.MasterId));

        /// <summary>
        /// The selector decides which change source each model follows, so regular and VIP items
        /// share their filtering. A null groupType skips group filtering, but types, pCode and
        /// variation always go to Match, even when they are null.
        /// </summary>
        private IEnumerable<ConsumableModel> GetConsumables(IEnumerable<Consumable> consumables,
            ConsumableGroupType? groupType, ConsumableType[] types, ParameterCode? pCode, int? variation,
            Func<Consumable, InventoryItemHolder<Consumable>> itemHolderSelector)
        {
            if (groupType != null) consumables = consumables
                       .Where(x => x.ConsumableMaster.GroupType == groupType.Value);

            //種類指定と、ParameterとVariationも指定される
            consumables = consumables.Where(x => x.ConsumableMaster.Match(types, pCode, variation));

            // ToArray builds the models once, so the instances passed to Initialize are the same
            // ones returned. A lazy sequence would build fresh, uninitialized models each time it
            // is enumerated.
            var result = consumables
                          .Select(x => new ConsumableModel(this, x, itemHolderSelector(x), Parent.Repository.Points.ChargeCoinHolder(), Parent.Repository.Points.LoyaltyPointHolder()))
                          .ToArray();

            Initialize(Parent, result);
            return result;
        }

        public string PlayerName => Parent.Repository.User.Item.Name;

        /// <summary>
        /// 現在選択中の英雄を返す。
        /// </summary>
        public ValiantHero CurrentValiant => SyncRepository.Hero.Item;

        /// <summary> なし、VIPの状態に合わせたステータスに対応 </summary>
        internal ILevelParameter GetVipRankParameter(long? vipPoint = null) => SyncRepository.VipRepository.GetVipRankParameter(vipPoint);

        public bool HasActivatingVip => SyncRepository.VipRepository.HasActivatingVip;

        ///////////////////////////////////////////////////////
        // 使用
        ///////////////////////////////////////////////////////
        /// <summary>
        /// 消費アイテムを使用する。複数同時使用デフォルトは1
        /// </summary>
        /// <param name="type">使用対象のタイプ</param>
        /// <param name="option">使用オプション 使用するアイテムのマスターId、配列のIndexまたはJobId</param>
        /// <param name="quantity">使用する個数</param>
        /// <param name="isSuppressIndicator">アイテム使用時の演出スキップ確認フラグ</param>
        /// <returns>使用した個数</returns>
        public async Task<int> UseAsync(ItemUseType type, ItemUseOption option, int? quantity, bool isSuppressIndicator = false)
        {
              var master = Parent.Masters.GetConsumable(option.ItemMasterId);
              // Items that cannot be used in multiples send a null quantity, and multi-use items
              // default to 1. For example, CanUseMultiple true with a null quantity gives 1, and
              // CanUseMultiple false with quantity 5 gives null.
              quantity = master.CanUseMultiple == true ? quantity ?? 1 : default(int?);
              // An explicit zero for a multi-use item returns 0 without calling the API.
              if (quantity == 0) return 0;

            var result = await Parent.Api.UseConsumableAsync(
                new UseConsumableRequest(type, option, quantity)
                {
                    IsSuppressIndicator = isSuppressIndicator
                });

            // The notification and the return value use the count reported back by the API rather
            // than the requested quantity.
            Notification.EnqueueConsumableUse(master, result.UsedQuantity);

            return result.UsedQuantity;
        }

        /// <summary>
        /// Counts as overflow only when the usable count for this added amount is zero. Any
        /// positive count means at least part of the amount can still be taken.
        /// </summary>
        internal bool IsOverflow(ResourceType type, long addedValue) =>
            Parent.Repository.Current.GetUsableCount(type, addedValue) == 0;

        public async Task<World> GetWorldAsync(CancellationToken ct)
        {
            // The world request carries the client platform and language code from the app info,
            // and the token lets the caller cancel the wait.
            var result = await Parent.Api.GetTransmigrateWorldAsync(Parent.AppInfo.ClientPlatform, Parent.AppInfo.LanguageCode(), ct);
            return result.World;
        }

        /// <summary>
        /// The passport of a transmigration is the portable account: true once it is registered.
        /// </summary>
        public bool HasActivatedPassPortAccount => Parent.Repository.UserRepository.IsPortableAccountRegistered.Item;
    }
}
