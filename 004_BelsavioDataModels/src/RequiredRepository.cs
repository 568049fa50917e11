/*
 * Gathers what requirement checks need from the parent SyncRepository: buildings, current
 * resources, consumables, research state and the current world-age master. Changed merges
 * resource, point, building-outline and consumable change streams into one object stream and
 * caches it after the first access. ResearchesAreAllCompleted compares the learned research nodes
 * against the academy master. The GetShopItem overloads wrap a required consumable or material as
 * a ShopItem only when its master is for sale.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RequiredRepository
    {
        readonly SyncRepository _parent;
        /// <summary>
        /// Built on the first Changed access and reused afterwards.
        /// </summary>
        IObservable<object> _changed;

        internal RequiredRepository(SyncRepository parent) { _parent = parent; }

        MasterRepository Masters
        {
            get { return _parent.Masters; }
        }

        /// <summary>
        /// 研究済み
        /// </summary>
        INotifyItemChangedInventory<AbilityLearning> Researches
        {
            get { return _parent.Researches; }
        }

        internal SyncRepository Inventories => _parent;

        public ResearchRepository ResearchRepository => _parent.ResearchRepository;

        /// <summary>
        /// Yields null when the home world-age info holds no item.
        /// </summary>
        public WorldAgeMaster CurrentWorldAgeMaster => _parent.HomeWorldAgeInfo.Item?.CurrentWorldAgeMaster;

        /// <summary>
        /// 建物
        /// </summary>
        public BuildingRepository Buildings
        {
            get { return _parent.BuildingRepository; }
        }

        /// <summary>
        /// ユーザー資源
        /// </summary>
        public ICurrentRepository Current
        {
            get { return _parent.Current; }
        }

        /// <summary>
        /// アイテム
        /// </summary>
        public IConsumableRepository Consumables
        {
            get { return _parent.ConsumableRepository; }
        }

        /// <summary>
        /// 強化案内が必要に変化したのを通知したい時に使う
        ///
        /// ユーザー資源の変化は null （boolのような値型が、IObservable<null>の値となる）
        /// 所持アイテムに変化があったときは IInventoryItemChangedArg
        /// </summary>
        public IObservable<object> Changed
        {
            get
            {
                if (_changed == null)
                {
                    // Each source is cast to object so the differently typed streams can be merged
                    // into one. Subscribers must inspect the runtime type to tell the sources
                    // apart.
                    _changed = Observable.Merge<object>(
                        Current.ResourceChanged.Select(x => (object)x),
                        Current.Points.Changed.Select(x => (object)x),
                        Buildings.BuildingOutlines.Changed.Select(x => (object)x),
                        Consumables.Consumables.Changed.Select(x => (object)x)
                    );
                }

                return _changed;
            }
        }

        /// <summary>
        /// すべての研究が完成済みか
        /// </summary>
        public bool ResearchesAreAllCompleted
        {
            get
            {
                var am = Masters.GetAcademyAbility();
                // Fewer learned entries than master nodes means at least one node is unlearned,
                // which is decided without visiting each node.
                if (am.NodeCount > Researches.Items.Count()) return false;  // 研究していないものがある

                // Every learned entry must be at its node's max grade. With no nodes and no
                // learned entries, All returns true.
                return Researches.Items.All(x => am.GetNode(x.TreeId, x.NodeId).IsMaxGrade(x.Grade));
            }
        }
        internal ShopItem GetShopItem(RewardPlanConsumable requiredItem)
        {
            // Returns null when the consumable is not for sale, so callers must handle a missing
            // shop entry.
            return requiredItem.ConsumableMaster.Info.ForSale ? new ShopItem(requiredItem.ConsumableMaster, _parent) : null;
        }
        internal ShopItem GetShopItem(RewardPlanMaterial requiredItem)
        {
            // Same rule as the consumable overload, applied to the material master.
            return requiredItem.MaterialMaster.Info.ForSale ? new ShopItem(requiredItem.MaterialMaster, _parent) : null;
        }
    }
}
