/*
 * View model for the sort dialog, holding the sort types to offer and the starting sort copied
 * from an ItemSort. Only SortType raises change notifications, via SetProperty.
 */
using System.Collections.Generic;
using GeneratedCommon.Data;
using Belsavio.DataModels;
namespace Belsavio
{
	public class InventorySortDialogModel : BindableBase
	{
		private ItemSortType _sortType;
		
		public InventorySortDialogModel(
			IEnumerable<ItemSortType> showSortTypes,
			ItemSort currentSort)
		{
			ShowSortTypes = showSortTypes;
			SortType = currentSort.SortType;
			IsDescending = currentSort.IsDescending;
		}

		public IEnumerable<ItemSortType> ShowSortTypes { get; private set; }

		public ItemSortType SortType
		{
			get { return _sortType; }
			set { SetProperty(ref _sortType, value); }
		}

		public bool IsDescending { get; private set; }
	}
}
