/*
 * Gives screens one entry point to the player's inventory: the stackable, equipment and
 * current-value repositories, API calls for treasure boxes, selling and gifts, and per-screen sort
 * settings. The GetIndexed methods turn a sorted, filtered id list into an indexed holder
 * positioned at a starting item, so a view can step through neighbouring items. When the starting
 * enhancer or material is absent from that list, the extension at the end adds a dummy for it and
 * re-sorts, which keeps the starting item reachable. Successful sales and gift openings queue
 * notifications.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    /// <summary>
    /// インベントリモデル
    /// @ingroup GameModel
    /// </summary>
    public class InventoryModel : ChildModelBase
    {
        /// <summary>
        /// 強化アイテム
        /// </summary>
        public StackableItemRepository Stackables => Parent.Repository.StackableItemRepository;
        /// <summary>
        /// 装備品アイテム
        /// </summary>
        public EquipmentRepository Equipments => Parent.Repository.EquipmentRepository;
        ICurrentRepository CurrentRepository => Parent.Repository.Current;
        /// <summary>
        /// 装備品の取得
        /// </summary>
        /// <param name="part"></param>
        /// <param name="sort"></param>
        public IEnumerable<Equipment> GetEquipments(BodyPart part, int sort = (int)ItemSortType.Recommend) => Equipments.GetEquipments(part, sort);
        /// <summary>
        /// ログイン時に呼ぶ初期化
        /// </summary>
        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // Resets all three sorts to the same defaults as the property initializers, so sort
            // choices do not carry over from a previous login.
            EquipmentSort = new ItemSort(ItemSortType.Grade, isDescending: true);
            EnhancerSort = new ItemSort(ItemSortType.Recommend, false);
            MaterialSort = new ItemSort(ItemSortType.Recommend, false);
        }

        public InventoryIndexedItemHolder<Equipment> GetIndexedEquipment(int startingEquipmentId, BodyPart part, int sortType, AbilityDisplayMaster[] abilityMasters = null, AbilityAggregationTarget target = AbilityAggregationTarget.All)
        {
            // The order comes from the repository sort, and the holder spans the full equipment
            // inventory but uses only the ids that pass the ability filter.
            var ids = Equipments.GetEquipments(part, sortType).Filter(abilityMasters, target).Select(x => x.Id).ToArray();
            return InventoryIndexedItemHolder.GetArrayHolder(Equipments.Equipments, ids, startingEquipmentId);
        }
        public InventoryIndexedItemHolder<Enhancer> GetIndexedEnhancer(int startingEnhancerId, int sortType, AbilityDisplayMaster[] abilityMasters = null)
        {
            // Only enhancers with a positive quantity are listed, so a starting enhancer the
            // player has run out of is missing from ids and takes the dummy branch.
            var ids = Stackables.GetEnhancers(sortType).Where(x => x.Quantity > 0).Filter(abilityMasters).Select(x => x.Id).ToArray();

            if(ids.Contains(startingEnhancerId)) return InventoryIndexedItemHolder.GetArrayHolder(Stackables.Enhancers, ids, startingEnhancerId);

            // Example: ids [3, 5] with start 7 give holders for 3 and 5 plus one for the item
            // GetEnhancerOrDummy returns for 7, ordered by the comparer at index sortType in
            // EnhancerComparerTable, with the holder positioned at 7.
            return Stackables.Enhancers.GetSortedArrayHolderWithDummy(ids, startingEnhancerId, new[] { startingEnhancerId }, Stackables.GetEnhancerOrDummy, ItemSortHelper.EnhancerComparerTable[sortType]);
        }
        public InventoryIndexedItemHolder<Material> GetIndexedMaterial(int startingMaterialId, int sortType)
        {
            var ids = Stackables.GetMaterials(sortType).Select(x => x.Id).ToArray();

            // Materials are not filtered by quantity, so the dummy branch is taken only when the
            // starting id is not among GetMaterials at all.
            if(ids.Contains(startingMaterialId)) return InventoryIndexedItemHolder.GetArrayHolder(Stackables.Materials, ids, startingMaterialId);

            return Stackables.Materials.GetSortedArrayHolderWithDummy(ids, startingMaterialId, new[] { startingMaterialId }, Stackables.GetMaterialOrDummy, ItemSortHelper.MaterialComparerTable[sortType]);
        }

        /// <summary>
        /// WebAPIインターフェース
        /// </summary>
        public IItemApi Api => Parent.Api;

        /// <summary>
        /// 宝箱を開ける
        /// </summary>
        /// <param name="treasureId"></param>
        public Task<RewardPlan[]> OpenTreasureBoxAsync(int treasureId)
        {
            return Api.OpenTreasureBoxAsync(treasureId).OnSuccess(r => r.Rewards);
        }
        /// <summary>
        /// 装備品を売却する
        /// </summary>
        /// <param name="equipmentId"></param>
        public Task SellEquipmentAsync(int equipmentId)
        {
            // First throws InvalidOperationException before any request is sent if no equipment
            // has this id; the item is captured here so the notification after a successful sale
            // can use it.
            var target = Equipments.Equipments.Items.First(x => x.Id == equipmentId);
            return Api.SellEquipmentAsync(equipmentId).OnSuccess(() =>
            {
                Notification.EnqueueSellEquipment(target);
            });
        }

        /// <summary>
        /// サーバーからプレゼントを取得する
        /// </summary>
        public Task<IEnumerable<SystemGift>> GetSystemGiftsAsync()
        {
            return Api.GetSystemGiftsAsync().OnSuccess(r => r.SystemGifts.AsEnumerable());
        }
        /// <summary>
        /// プレゼントを開封する
        /// </summary>
        /// <param name="giftIds"></param>
        public Task<IEnumerable<RewardPlan>> OpenSystemGiftsAsync(int[] giftIds)
        {
            return Api.OpenSystemGiftsAsync(giftIds).OnSuccess(r =>
            {
                var rewards = r.Rewards;
                // A null reward list passes through as a null result and queues no notification.
                if(rewards != null)
                {
                    Notification.Enqueue(new Models.Notifications.Requests.NotificationOpenSystemGiftReward(rewards));
                    return rewards.AsEnumerable();
                }
                else return null;
            });
        }

        /// <summary>
        /// パッシブポイントの情報を生成する
        /// </summary>
        public ParameterIndexedValue GetCurrent(ParameterCode code)
        {
            // Resource codes report the current increment of the parameter named by their
            // ResourceType; all other codes are answered by the point items.
            if(code.IsResource) return new ParameterIndexedValue(code, CurrentRepository.GetCurrentIncrement((ParameterCode)code.ResourceType));

            return CurrentRepository.GetPointItem(code);
        }

        /// <summary>装備画面の装備一覧リストのソート情報を得ます</summary>
        public ItemSort EquipmentSort { get; set; } = new ItemSort(ItemSortType.Grade, isDescending: true);
        /// <summary>強化素材画面の強化素材一覧リストのソート情報を得ます</summary>
        public ItemSort EnhancerSort { get; set; } = new ItemSort(ItemSortType.Recommend, isDescending: false);
        /// <summary>素材画面の素材一覧リストのソート情報を得ます</summary>
        public ItemSort MaterialSort { get; set; } = new ItemSort(ItemSortType.Recommend, isDescending: false);
    }

    public static class InventoryModelExtensions
    {
        /// <summary>
        /// 指定した順に並び、IDにすでに登録があるアイテムは置き換え、足りないものをダミーで補完して並べた配列を得る
        /// </summary>
        public static InventoryIndexedItemHolder<T> GetSortedArrayHolderWithDummy<T>(this INotifyItemChangedInventory<T> inventory, int[] ids, int startId, int[] dummyIds, Func<int, T> dummyfactory, IComparer<T> comparer)
            where T : IIdentifiable
        {
            // Items named in ids come from the inventory, and each dummy id gets a holder around a
            // new item from the factory. The two are concatenated without merging, so callers pass
            // a start id that is not in ids.
            var holders = InventoryItemHolder.GetItemHolders(inventory, ids);
            var dummies = dummyIds.Select(id => InventoryItemHolder.GetItemHolder(dummyfactory(id))).ToArray();
            // OrderBy is stable, so items the comparer rates equal keep inventory-first,
            // dummy-last order.
            holders = holders.Concat(dummies).OrderBy(x => x.Item, comparer).ToList();
            return new InventoryIndexedItemHolder<T>(holders, startId.ToIdentity());
        }
    }
}
