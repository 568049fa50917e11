/*
 * Describes combining a base enhancer into its next grade. When the base can combine, it builds a
 * split-mode CraftSufficiency from the required items of the current grade and keeps the items
 * that entry lists. When the base cannot combine, RequiredItemsInfo and RequiredItems stay null,
 * AvailableQuantity is 0 and IsEnough is false.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class EnhancerCombinationInfo
	{
		public EnhancerCombinationInfo(Enhancer baseItem, INotifyItemChangedInventory<Enhancer> inventory, bool isBaseUnavailable = false)
		{
			BaseItem = baseItem;
			_inventory = inventory;

			if (BaseItem.CanCombine())
			{
				var requiredItems = ((IGradeStackable<Enhancer>)BaseItem).RequiredItems;
				// Passing true for isSplit builds the breakdown through ItemSufficiency.Create.
				RequiredItemsInfo = new CraftSufficiency<Enhancer>(inventory, requiredItems, BaseItem, isBaseUnavailable, true);
				RequiredItems = RequiredItemsInfo.ItemSufficiencies.Select(x => x.Item).ToArray();
			}
		}

		private INotifyItemChangedInventory<Enhancer> _inventory;

		public Enhancer BaseItem { get; }

		public CraftSufficiency<Enhancer> RequiredItemsInfo { get; }

        public IEnumerable<Enhancer> RequiredItems { get; }

		public Enhancer CombinedItem { get => ((IGradeStackable<Enhancer>)BaseItem).CombinedItem; }

		public bool IsEnough { get => CanCombine && RequiredItemsInfo != null && RequiredItemsInfo.IsEnough; }

		public bool CanCombine { get => this.BaseItem.CanCombine(); }

        public long AvailableQuantity { get => RequiredItemsInfo != null ? RequiredItemsInfo.ProducibleQuantity : 0; }

		/// <summary>
		/// Depends on RequiredItems, which is null when the base item cannot combine.
		/// </summary>
		public IEnumerable<Enhancer> GetRequiredActualItems(long producedQuantity) => RequiredItems.Multiply(producedQuantity);
	}
}
