/*
 * Shared state for the material pages. It gives the inventory and detail pages their view models
 * and carries the selected material id, the inventory scroll position and the sort order between
 * them. The sort is not kept here: it is read and written on the game's InventoryModel, so it
 * outlives this group model.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;
using Belsavio.Pages.SmithyCombineMaterial;

namespace Belsavio.Pages.Materials
{
    /// <summary>
    /// 素材管理のグループモデル
    /// </summary>
    public class MaterialGroupModel
    {
        private readonly GameModel _game;

        public MaterialGroupModel(GameModel game)
        {
            _game = game;
        }

        public MaterialGroupModel(GameModel game, int detailId)
        {
            _game = game;
            // A preset id makes MaterialNavigator open straight on the detail page instead of the
            // inventory.
            SelectedMaterialId = detailId;
        }

        private InventoryModel InventoryModel { get { return _game.Inventory; } }

        public INotifyItemChangedInventory<DataModels.Material> MaterialsInventory { get { return InventoryModel.Stackables.Materials; } }

        public int? SelectedMaterialId { get; set; }

        public MaterialInventoryViewModel CreateMaterialInventoryViewModel()
        {
            return new MaterialInventoryViewModel(this, MaterialsInventory);
        }

        public MaterialDetailViewModel CreateMaterialDetailViewModel()
        {
            // SelectedMaterialId.Value throws InvalidOperationException when no material is
            // selected, so the id must be set before this is called.
            return new MaterialDetailViewModel(this, InventoryModel, _game.Smithy, SelectedMaterialId.Value, CurrentSort.MaterialSortType);
        }

        /// <summary>
        /// マテリアル錬成ページ用のグループモデルを作成する
        /// </summary>
        public SmithyCombineMaterialGroupModel CreateSmithyCombineMaterialGroupModel(DataModels.Material material)
        {
            return new SmithyCombineMaterialGroupModel(_game, material.Id);
        }

        /// <summary>
        /// Written by MaterialInventoryPage when it is disposed; null until then.
        /// </summary>
        public float? InventoryViewPosition { get; set; }

        public ItemSort CurrentSort
        {
            get { return InventoryModel.MaterialSort; }
            set{ InventoryModel.MaterialSort = value; }
        }
    }
}
