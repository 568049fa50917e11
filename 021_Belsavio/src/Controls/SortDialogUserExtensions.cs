/*
 * Opens the inventory sort dialog for a screen location and offers only the sort buttons that the
 * static table assigns to that location. The table is filled once when the type initializes and is
 * shared by all callers. ShowSortDialog looks up the location's button array and wraps it,
 * together with the current sort, in an InventorySortDialogModel. It then shows that model as a
 * result dialog on the user's dialog group, and the ItemSort the dialog closes with becomes the
 * task's result.
 */
namespace Belsavio.Controls {
	using System.Collections.Generic;
	using Belsavio.Common;
	using Belsavio.DataModels;
	using Belsavio.Dialog;
	using Belsavio.Pages;

	/// <summary>
	/// ソートダイアログ表示拡張。
	/// </summary>
	public static class SortDialogUserExtensions {

		/// <summary>
		/// ソートするボタンを制御するディクショナリ
		/// </summary>
		private static readonly Dictionary<SortLocation, ItemSortType[]> _defaultShowSortButtons =
			new Dictionary<SortLocation, ItemSortType[]> {
				// 精錬屋-精錬－装備品。入手日と装備部位でソート出来る様にする
				{
					SortLocation.SmithyCraftEquipment, new[] {
						ItemSortType.ReceiveTimeFirst,
						ItemSortType.FlazeTypeFirst
					}
				},
				// 精錬屋-精錬－○○シリーズ○○。入手日と装備部位でソート出来る様にする
				{
					SortLocation.SmithyCraftEquipmnetSeriesItem, new[] {
						ItemSortType.ReceiveTimeFirst,
						ItemSortType.FlazeTypeFirst
					}
				},
				// 精錬屋-精錬-材料。レアリティと入手日と種類でソート出来るのをデフォルトにする
				{
					SortLocation.SmithyCombineMaterial, new[] {
						ItemSortType.Normal,
						ItemSortType.RarityFirst,
						ItemSortType.Category
					}
				},
				// 精錬屋-精錬-エンハンサー。レアリティと入手日と種類でソート出来るのをデフォルトにする
				{
					SortLocation.SmithyCombineEnhancer, new[] {
						ItemSortType.Normal,
						ItemSortType.RarityFirst,
						ItemSortType.Category
					}
				},
				// インベントリ-装備品。タイプ順と装備部位順と入手日順でソート出来る様にする
				{
					SortLocation.InventoryEquipment, new[] {
						ItemSortType.EquipmentTypeFirst,
						ItemSortType.FlazeTypeFirst,
						ItemSortType.RarityFirst
					}
				},
				// インベントリ-強化素材。レアリティ順と入手日順と種類順でソート出来る様にする
				{
					SortLocation.InventoryMaterial, new []{
						ItemSortType.Normal,
						ItemSortType.RarityFirst,
						ItemSortType.Category
					}
				},
				// インベントリ-強化エンハンサー。レアリティ順と入手日順と種類順でソート出来る様にする
				{
					SortLocation.InventoryEnhancer, new []{
						ItemSortType.Normal,
						ItemSortType.RarityFirst,
						ItemSortType.Category
					}
				},
				// 精錬屋-強化-装備品。デフォルト、入手日順、タイプ順
				{
					SortLocation.SmithyUpgradeEquipment,
					new[] {
						ItemSortType.EquipmentTypeFirst,
						ItemSortType.FlazeTypeFirst,
						ItemSortType.RarityFirst
					}
				},
				//精錬屋-進化-装備品。装備部位入手日
				{
					SortLocation.SmithyEquipmentEvolution,
					new[] {
						ItemSortType.ReceiveTimeFirst,
						ItemSortType.FlazeTypeFirst
					}
				}
			};

		/// <summary>
		/// Shows the sort dialog with the sort buttons of the location; the result is the sort chosen.
		/// </summary>
		public static System.Threading.Tasks.Task<ItemSort> ShowSortDialog(this ISortDialogUser user, SortLocation location, ItemSort currentSort, System.Threading.CancellationToken ct) {
			// Indexing the dictionary throws KeyNotFoundException for a SortLocation that has no
			// entry, so a new location must get a row in _defaultShowSortButtons before it is used
			// here. For example, SortLocation.InventoryMaterial yields the buttons Normal,
			// RarityFirst and Category, in that order. The same array instance from the table is
			// passed on every call.
			return user.GetDialogGroup().ShowResultDialogAsync<ItemSort>(new InventorySortDialogModel(_defaultShowSortButtons[location], currentSort), ct);
		}
	}
}
