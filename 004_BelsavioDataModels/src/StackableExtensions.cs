/*
 * Does arithmetic over stacks of items keyed by Id: merging, subtracting, scaling, and working out
 * how many times a recipe can be produced from an inventory. GetProducibleQuantity adds the base
 * item to the requirements. It then divides each item's available count, taken from
 * GetAvailableQuantity, by the needed count and keeps the smallest result.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class StackableExtensions
    {
        public static T Clone<T>(this IStackable<T> x)
            where T : IStackable<T> =>
            x.Create(x.Quantity);
        
        public static IEnumerable<T> MergeForStackable<T>(this IEnumerable<T> sources, T additionalItem = default)
            where T : IStackable<T>
        {
            List<T> items = new List<T>();

            sources = sources.ConcatOrEmpty(additionalItem);
            foreach (var item in sources)
            {
                // Each item is found by a linear search, so merging n entries costs O(n²); the
                // first occurrence of an Id is cloned through Create, and later ones add their
                // quantity to that entry.
                var target = items.FirstOrDefault(x => x.Id == item.Id);
                if (target == null)
                    items.Add(target = item.Clone());
                else
                    target.Quantity += item.Quantity;
            }

            return items;
        }
        
        public static IEnumerable<T> Substract<T>(this IEnumerable<T> sources, IEnumerable<T> targets)
            where T : IStackable<T>
        {
            // Negates each target, so merging sums to source minus target per Id; for example, A5
            // minus A2 gives A3, and a target absent from sources stays as a negative entry.
            targets = targets.Select(x => x.Create(-x.Quantity)).ToArray();
            return sources.Concat(targets).MergeForStackable();
        }

        public static IEnumerable<T> Multiply<T>(this IEnumerable<T> sources, long quantity)
            where T : IStackable<T> =>
            sources.Select(x => x.Create(x.Quantity * quantity)).ToArray();

        public static long GetProducibleQuantity<T>(
            this IInventory<T> possessedItems, 
            IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable)
            where T : class, IStackable<T>
        {
            if(requiredItems is null)
                return 0;

            if (baseItem != null)
                requiredItems = requiredItems.MergeForStackable(baseItem.Create(1)).ToArray();
            
            // Starts at long.MaxValue, which is returned unchanged when the requirement list is
            // empty and there is no base item.
            long producibleQuantity = long.MaxValue;
            foreach (var item in requiredItems)
            {
                var avab = possessedItems.GetAvailableQuantity(item.Id, baseItem, isBaseUnavailable);
                var need = item.Quantity;
                var prod = avab / need;

                producibleQuantity = System.Math.Min(producibleQuantity, prod);
                
                // No later item can raise the minimum above 0, so the loop stops early.
                if (producibleQuantity == 0)
                    break;
            }

            return producibleQuantity;
        }
        
        public static long GetAvailableQuantity<T>(this IInventory<T> possessedItems, Identity id, T baseItem, bool isBaseUnavailable)
            where T : class, IStackable<T>
        {
            var item = possessedItems.GetItem(id);
            var quantity = item == null ? 0L : item.AvailableQuantity;
            
            // When the base is flagged unavailable, one extra unit of its Id is counted, which
            // offsets the unit added to the requirements; with A=8, the example above becomes
            // min(9/3, 10/3) = 3.
            if (isBaseUnavailable && id == baseItem?.Id)
                quantity += 1;

            // Negative stock is clamped to 0.
            return quantity <= 0 ? 0 : quantity;
        }
    }
}
