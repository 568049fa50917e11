/*
 * Expands required item stacks into single-unit entries, each flagged by whether the inventory
 * covers that unit, and both public builders yield lazily. Create asks the inventory for one
 * available count per required item id, taking into account an optional base item.
 * CreateInDefianceOfGrade ignores grade: it pools every inventory stack with the same master id,
 * sorted by grade, and yields real inventory units for covered positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    internal static class ItemSufficiency
    {
        public static IEnumerable<ItemSufficiency<T>> Create<T>(IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable) where T : class, IStackable<T>
        {
            // A base item adds one unit of itself to the requirements so that it is checked like
            // the rest, and ToArray fixes the merged list before the loop.
            if (baseItem != null)
                requiredItems = requiredItems.MergeForStackable(baseItem.Create(1)).ToArray();
            foreach (var item in requiredItems)
            {
                var available = inventory.GetAvailableQuantity(item.Id, baseItem, isBaseUnavailable);
                for (var i = 0L; i < item.Quantity; ++i)
                {
                    // The index counts units of this item, so Quantity 3 with 2 available yields
                    // true, true, false.
                    var enough = i < available;
                    yield return item.ToItemSufficiency(enough);
                }
            }
        }

        public static IEnumerable<ItemSufficiency<T>> CreateInDefianceOfGrade<T>(IInventory<T> inventory, IEnumerable<T> requiredItems, bool isDescending = false) where T : class, IGradeStackable<T>
        {
            foreach (var item in requiredItems)
            {
                var orderItems = Split(inventory.Items
                    .Where(x => x.MasterId == item.MasterId)
                    .OrderBy(x => isDescending ? x.Grade * -1 : x.Grade))
                    .ToArray();
                var available = orderItems.Select(x => x.AvailableQuantity).Sum();
                for (var i = 0L; i < item.Quantity; ++i)
                {
                    if (i < available)
                    {
                        // Split has already turned orderItems into single units, so index i
                        // selects the i-th unit in grade order rather than the required item.
                        yield return orderItems[i].ToItemSufficiency(true);
                    }
                    else
                    {
                        // Shortfall entries carry the required item itself, because no inventory
                        // unit is left to show.
                        yield return item.ToItemSufficiency(false);
                    }
                }
            }
        }

        /// <summary>
        /// Each stack becomes single-unit copies, one per element of 0L.Range(AvailableQuantity),
        /// keeping the grade order of the input.
        /// </summary>
        private static IEnumerable<T> Split<T>(IOrderedEnumerable<T> orderItems) where T : class, IStackable<T> => orderItems
            .SelectMany(item => 0L.Range(item.AvailableQuantity).Select(_ => item.Create(1)));

        /// <summary>
        /// The copy always has quantity 1, whatever the source stack holds.
        /// </summary>
        public static ItemSufficiency<T> ToItemSufficiency<T>(this T item, bool isEnough) where T : class, IStackable<T>
            => new ItemSufficiency<T>(item.Create(1), isEnough);
    }
}
