/*
 * Holds the state shared by the combine-material pages: the selected material id, the id for a
 * detail view, and the sort order. The sort order is stored on the game's SmithyModel, so it
 * outlives this object. Page models receive this group and read the smithy and the selection
 * through it.
 */
using GeneratedCommon.Data;
using WelneLio.Inventories;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Materials;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    public class SmithyCombineMaterialGroupModel
    {
        private readonly GameModel _game;

        /// <summary>
        /// Passing a material id preselects it, which lets the navigator open the combine page
        /// directly.
        /// </summary>
        public SmithyCombineMaterialGroupModel(GameModel game, int? materialId = null)
        {
            _game = game;
            SelectedMaterialId = materialId;
        }

        public SmithyCombineMaterialSelectionPageModel GetSmithyCombineMaterialSelection()
        {
            return new SmithyCombineMaterialSelectionPageModel(this);
        }

        public SmithyCombineMaterialPageModel GetSmithyCombineMaterial()
        {
            return new SmithyCombineMaterialPageModel(this);
        }

        public SmithyModel Smithy
        {
            get { return _game.Smithy; }
        }

        public int? SelectedMaterialId
        {
            get; set;
        }

        public int? DetailMaterialId
        {
            get; set;
        }

        public MaterialGroupModel CreateMaterialGroupModel(int materialId)
        {
            return new MaterialGroupModel(_game, materialId);
        }

        public SmithyCombineMaterialPageModel CreateMaterialsCombinationViewModel()
        {
            // Requires SelectedMaterialId to be set; calling Value on a null int? throws
            // InvalidOperationException.
            var iMaterial = Smithy.Stackables.GetMaterialHolder(SelectedMaterialId.Value);

            return new SmithyCombineMaterialPageModel(iMaterial);
        }

        public ItemSort CurrentSort
        {
            get { return Smithy.CombineMaterialSort; }
            set { Smithy.CombineMaterialSort = value; }
        }
    }
}
