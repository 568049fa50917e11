/*
 * Pairs each required stackable item with whether the inventory holds enough of it. Create can
 * fold one unit of a base item into the requirements. It then asks the inventory for the available
 * quantity of each requirement, passing the base item and its unavailability flag, and yields a
 * sufficiency for each.
 */
using Enum;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Master;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    class StackableItemSufficiency<T> : IItemSufficiency<T>
    where T : IStackable
    {
        public bool IsEnough { get; }
        /// <summary>
        /// Captured from the item once in the constructor, not read live.
        /// </summary>
        public virtual long Quantity { get; }
        public T Item { get; }
        public StackableItemSufficiency(T item, bool isEnough)
        {
            Item = item;
            IsEnough = isEnough;
            Quantity = item.Quantity;
        }
    }

    static class StackableItemSufficiency
    {
        internal static IEnumerable<StackableItemSufficiency<T>> Create<T>(IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable)
        where T : class, IStackable<T>
        {
            // The base item adds one unit to the requirements. ToArray materialises the merged
            // list once before the loop.
            if (baseItem != null)
                requiredItems = requiredItems.MergeForStackable(baseItem.Create(1)).ToArray();
            // This is a lazy iterator, so the inventory is queried only while the result is
            // enumerated, and again on each enumeration.
            foreach (T req in requiredItems)
            {
                var availableQty = inventory.GetAvailableQuantity(req.Id,
                    baseItem, isBaseUnavailable);

                // For example, 3 required against 5 available is enough, while 6 required is not.
                var isEnough = req.Quantity <= availableQty;
                yield return req.ToStackableItemSufficiency(isEnough);
            }
        }

        private static StackableItemSufficiency<T> ToStackableItemSufficiency<T>(
            this T item, bool isEnough)
            where T : class, IStackable<T>
            => new StackableItemSufficiency<T>(item.Create(item.Quantity), isEnough);

    }
}
