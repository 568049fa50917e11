/*
 * Exposes the parent's material, enhancer and treasure-box inventories through lookup helpers.
 * Lookups by id return the live holder item. The two OrDummy methods instead build a zero-quantity
 * object with masters attached when the item is absent, so callers never receive null. The int
 * index passed to GetItems selects a listing of the inventory. GetAvailableEnhancers picks that
 * index from a sort-type enum and drops enhancers with no available quantity.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class StackableItemRepository
    {
        readonly SyncRepository _parent;

        internal StackableItemRepository(SyncRepository parent) { _parent = parent; }

        MasterRepository Masters
        {
            get { return _parent.Masters; }
        }

        /// <summary>
        /// 戦略資源
        /// </summary>
        public INotifyItemChangedInventory<Material> Materials
        {
            get { return _parent.Materials; }
        }

        /// <summary>
        /// 開発資料（研究資源）
        /// </summary>
        public INotifyItemChangedInventory<Enhancer> Enhancers
        {
            get { return _parent.Enhancers; }
        }

        /// <summary>
        /// 宝箱
        /// </summary>
        public INotifyItemChangedInventory<TreasureBox> TreasureBoxes
        {
            get { return _parent.TreasureBoxes; }
        }

        /// <summary>
        /// 素材を取得する。なければ０個の状態で新規作成する。
        /// </summary>
        public Material GetMaterialOrDummy(int id)
        {
            // When the holder has no item, a Material with quantity 0 is built and given the
            // masters, so callers can show it without a null check.
            return Materials.GetItemHolder(id).Item
                ?? new Material(id, 0).With(Masters);
        }

        /// <summary>
        /// 研究資料を取得する。なければ０個の状態で新規作成する。
        /// </summary>
        public Enhancer GetEnhancerOrDummy(int id)
        {
            // The enhancer dummy also gets the parent attached through a second With, unlike the
            // material dummy.
            return Enhancers.GetItemHolder(id).Item
                ?? new Enhancer(id, 0).With(Masters).With(_parent);
        }

        /// <summary>
        /// 指定したタイプの素材
        /// </summary>
        public IEnumerable<Material> GetMaterials(int index)
        {
            return Materials.GetItems(index);
        }

        /// <summary>
        /// 指定したタイプの研究資料
        /// </summary>
        public IEnumerable<Enhancer> GetEnhancers(int index)
        {
            return Enhancers.GetItems(index);
        }

        /// <summary>
        /// 素材の現在持っている個数を保持するオブジェクト
        /// </summary>
        public INotifyItemChangedItem<Material> GetMaterialHolder(int id)
        {
            return Materials.GetItemHolder(id);
        }

        /// <summary>
        /// 研究資料
        /// </summary>
        public IEnumerable<Enhancer> GetAvailableEnhancers(
            ItemSortHelper.EnhancerSortType sortType = ItemSortHelper.EnhancerSortType.AscendingId)
        {
            // The sort-type enum is cast to the int index used by GetItems. Only enhancers with
            // AvailableQuantity above 0 are kept.
            return GetEnhancers((int)sortType).Where(x => x.AvailableQuantity > 0);
        }

        /// <summary>
        /// 宝箱を取得する
        /// </summary>
        public IEnumerable<TreasureBox> GetTreasureBoxes()
        {
            // Always lists treasure boxes using index 0.
            return TreasureBoxes.GetItems(0);
        }

        /// <summary>
        /// 宝箱の個数を保持するクラスを取得する
        /// </summary>
        public InventoryItemHolder<TreasureBox> GetTreasureBoxHolder(int treasureBoxId)
        {
            return TreasureBoxes.GetItemHolder(treasureBoxId);
        }
    }
}
