/*
 * Works out how many times a recipe of required items can be crafted from an inventory, and gives
 * a breakdown for each required item. The constructor first asks the inventory for the producible
 * quantity. It then builds the per-item breakdown, with isSplit choosing between
 * ItemSufficiency.Create and StackableItemSufficiency.Create. IsEnough is true only when at least
 * one craft is possible.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class CraftSufficiency<T> where T : class, IStackable<T>
    {
        public CraftSufficiency(IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem = null, bool isBaseUnavailable = false, bool isSplit = false)
        {
            BateItem = baseItem;
            ProducibleQuantity = inventory.GetProducibleQuantity(requiredItems, baseItem, isBaseUnavailable);
            // ToArray runs the iterator once, here, so the breakdown is fixed when the object is
            // built and is not rebuilt each time ItemSufficiencies is enumerated.
            ItemSufficiencies = CreateItemSufficiencies(inventory, requiredItems, baseItem, isBaseUnavailable, isSplit).ToArray();
        }

        public IEnumerable<IItemSufficiency<T>> ItemSufficiencies { get; }

        public T BateItem { get; }

        public long ProducibleQuantity { get; }

        public bool IsEnough { get => ProducibleQuantity > 0; }

        private IEnumerable<IItemSufficiency<T>> CreateItemSufficiencies(IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable, bool isSplit)
        {
            // With isSplit true, each entry comes from ItemSufficiency.Create; otherwise each
            // entry comes from StackableItemSufficiency.Create, called with the same arguments.
            if (isSplit)
            {
                foreach (var item in ItemSufficiency.Create(inventory, requiredItems, baseItem, isBaseUnavailable))
                {
                    yield return item;
                }
            }
            else
            {
                foreach (var item in StackableItemSufficiency.Create(inventory, requiredItems, baseItem, isBaseUnavailable))
                {
                    yield return item;
                }
            }
        }
    }
}
