/*
 * Holds the state shared by the material inventory and detail pages over one GameModel: the
 * selected material id, the scroll position to return to, and the sort order. It also builds their
 * view models.
 */
namespace Belsavio.Pages.Material
{
	using WelneLio.Inventories;
	using Belsavio.DataModels;
	using Belsavio.Models;
	using Belsavio.Pages.SmithyCombineMaterial;

	public class MaterialGroupModel
	{
		/// <summary>
		/// Read through _game on each access, so the inventory the game holds at that moment is
		/// used.
		/// </summary>
		private InventoryModel InventoryModel { get { return _game.Inventory; } }
		private readonly GameModel _game;

		public INotifyItemChangedInventory<Material> MaterialsInventory
		{
			get { return InventoryModel.Stackables.Materials; }
		}

		public MaterialGroupModel(GameModel game)
		{
			_game = game;
		}

		public MaterialGroupModel(GameModel game, int detailId)
		{
			_game = game;
			SelectedMaterialId = detailId;
		}

		public int? SelectedMaterialId { get; set; }

		public MaterialInventoryViewModel CreateMaterialInventoryViewModel()
		{
			return new MaterialInventoryViewModel(this, MaterialsInventory);
		}

		public MaterialDetailViewModel CreateMaterialDetailViewModel()
		{
			// SelectedMaterialId.Value throws InvalidOperationException when no material is
			// selected.
			return new MaterialDetailViewModel(this, InventoryModel, _game.Smithy, SelectedMaterialId.Value, CurrentSort.MaterialSortType);
		}

		public SmithyCombineMaterialGroupModel CreateSmithyCombineMaterialGroupModel(Material material)
		{
			return new SmithyCombineMaterialGroupModel(_game, material.Id);
		}

		/// <summary>在庫画面へ帰るときのスクロール位置</summary>
		public float? InventoryViewPosition { get; set; }

		/// <summary>
		/// Stored on InventoryModel, not here, so it is shared by every holder of that inventory
		/// model.
		/// </summary>
		public ItemSort CurrentSort
		{
			get { return InventoryModel.MaterialSort; }
			set { InventoryModel.MaterialSort = value; }
		}

	}
}
