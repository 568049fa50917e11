/*
 * Builds lazily, one result per required stackable item, whether the inventory holds enough of it.
 * One unit of a base item can be added to the requirements first. Because Create is an iterator,
 * inventory queries run only when the result is enumerated, and again on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	internal class StackableItemSufficiency<T> : IItemSufficiency<T>
		where T : IStackable
	{
		public bool IsEnough { get; }

		public virtual long Quantity { get; }
		
		public T Item { get; }

		public StackableItemSufficiency(T item, bool isEnough)
		{
			Item = item;
			IsEnough = isEnough;
			// Quantity is read once here, when the result is built.
			Quantity = item.Quantity;
		}
	}

	internal static class StackableItemSufficiency
	{
		internal static IEnumerable<StackableItemSufficiency<T>> Create<T>(IInventory<T> inventory, IEnumerable<T> requiredItems, T baseItem, bool isBaseUnavailable)
			where T : class, IStackable<T>
		{
			// When a base item is given, one unit of it is merged into the requirements, and the
			// list is fixed with ToArray before the checks.
			if (baseItem != null) requiredItems = requiredItems.MergeForStackable(baseItem.Create(1)).ToArray();
			
			foreach (var item in requiredItems)
			{
				var availableQuantity = inventory.GetAvailableQuantity(((IIdentifiable)item).Id, baseItem, isBaseUnavailable);
				// Example: 5 required against 3 available gives false; 5 against 5 gives true.
				var isEnough = item.Quantity <= availableQuantity;
				yield return item.ToStackableItemSufficiency(isEnough);
			}
		}

		private static StackableItemSufficiency<T> ToStackableItemSufficiency<T>(this T item, bool isEnough)
			where T : class, IStackable<T>
			=> new StackableItemSufficiency<T>(item.Create(item.Quantity), isEnough);
	}
}
