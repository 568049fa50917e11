/*
 * Works out whether an enhancer can be combined and how many times, given an inventory.
 * EnhancerCombinationInfo first asks the base item whether it can combine. If it can, it builds a
 * CraftSufficiency over the base item's required items. That object computes the producible count
 * through GetProducibleQuantity and builds a per-item breakdown, from which the required items are
 * read back. IsEnough, AvailableQuantity and RequiredItems all depend on that CraftSufficiency,
 * which stays null for a base item that cannot combine.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class EnhancerCombinationInfo
    {
        private INotifyItemChangedInventory<Enhancer> _inventory;

        public EnhancerCombinationInfo(Enhancer baseItem, INotifyItemChangedInventory<Enhancer> inventory, bool isBaseUnavailable = false)
        {
            BaseItem = baseItem;
            _inventory = inventory;
            
            // When the base cannot combine, RequiredItemsInfo and RequiredItems are left null;
            // IsEnough and AvailableQuantity guard against that and then report false and 0.
            if (BaseItem.CanCombine())
            {
                var itemReqs          = BaseItem.RequiredItems;
                // isSplit is passed as true, so the per-item breakdown comes from
                // ItemSufficiency.Create rather than StackableItemSufficiency.Create.
                RequiredItemsInfo = new CraftSufficiency<Enhancer>(inventory, itemReqs, BaseItem, isBaseUnavailable, true);
                RequiredItems     = RequiredItemsInfo.ItemSufficiencies.Select(x => x.Item).ToArray();
            }
        }
        
        public Enhancer                    BaseItem          { get; }
        public CraftSufficiency<Enhancer>  RequiredItemsInfo { get; }
        public IEnumerable<Enhancer>       RequiredItems     { get; }
        
        public Enhancer CombinedItem => BaseItem.CombinedItem;
        
        public bool IsEnough        => CanCombine && RequiredItemsInfo != null && RequiredItemsInfo.IsEnough;
        public bool CanCombine      => BaseItem.CanCombine();
        public long AvailableQuantity => 
            RequiredItemsInfo != null ? RequiredItemsInfo.ProducibleQuantity : 0;

        /// <summary>
        /// Scales every required item's quantity by producedQuantity; for example, a requirement of
        /// 3 for a production of 4 becomes 12.
        /// </summary>
        public IEnumerable<Enhancer> GetRequiredActualItems(long producedQuantity) => 
            RequiredItems.Multiply(producedQuantity);
    }
    
    public class CraftSufficiency<T>
        where T : class, IStackable<T>
    {
        public CraftSufficiency(IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable, bool isSplit)
        {
            BateItem = baseItem;
            // Computed once, here; IsEnough is true only when at least one combination can be
            // produced.
            ProducibleQuantity = inventory.GetProducibleQuantity(requiredItems, baseItem, isBaseUnavailable);
            ItemSufficiencies = CreateItemSufficiencies(
                inventory, requiredItems, baseItem, isBaseUnavailable, isSplit).ToArray();
        }
        
        public IEnumerable<IItemSufficiency<T>> ItemSufficiencies { get; }
        
        public T    BateItem          { get; }
        public long ProducibleQuantity { get; }
        
        public bool IsEnough => ProducibleQuantity > 0;


        private IEnumerable<IItemSufficiency<T>> CreateItemSufficiencies(
            IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable, bool isSplit)
        {
            // Both branches are lazy iterators; the constructor's ToArray runs them once, so the
            // factories are not called again each time ItemSufficiencies is enumerated.
            if (isSplit)
            {
                foreach (var req in ItemSufficiency.Create(inventory, requiredItems, baseItem, isBaseUnavailable))
                    yield return req;
            }
            else
            {
                foreach (var item in StackableItemSufficiency.Create(inventory, requiredItems, baseItem, isBaseUnavailable))
                    yield return item;
            }
        }
    }
    
    
    internal class ItemSufficiency<T> : IItemSufficiency<T>
    {
        public bool     IsEnough { get; }
        public T        Item     { get; }
        /// <summary>
        /// Defaults to 1; subclasses may override it.
        /// </summary>
        public virtual long     Quantity { get; } = 1;
        
        public ItemSufficiency(T item, bool isEnough)
        {
            Item     = item;
            IsEnough = isEnough;
        }
    }
}
