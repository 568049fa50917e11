/*
 * Builds the thumbnail list for choosing a material to combine, from the smithy's material
 * inventory in the current sort order. The sort is kept in the group model, so it persists on the
 * SmithyModel. Setting CurrentSort stores the new sort and rebuilds the list, and the
 * MaterialContents setter notifies bound views.
 */
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;

namespace Belsavio.Pages.SmithyCombineMaterial
{
    public class SmithyCombineMaterialSelectionPageModel : BindableBase
    {
        private NotifyRecord _value;
        private readonly SmithyModel _model;
        private readonly SmithyCombineMaterialGroupModel _group;

        public SmithyCombineMaterialSelectionPageModel(SmithyCombineMaterialGroupModel group)
        {
            _group = group;
            _model = group.Smithy;

            // Built once here; within this class, only setting CurrentSort rebuilds it.
            MaterialContents = ToContentModels();
        }

        private static readonly PropertyChangedEventArgs MaterialContentsProperty = new PropertyChangedEventArgs(nameof(MaterialContents));

        public MaterialThumbnailContentModel[] MaterialContents
        {
            get { return _value.MaterialContents; }
            set { SetProperty(ref _value.MaterialContents, value, MaterialContentsProperty); }
        }

        private MaterialThumbnailContentModel[] ToContentModels()
        {
            // The sort type is passed as an int to the inventory's sorted GetItems; quantities are
            // hidden in this list.
            return ((ISortableInventory<Material>)_model.Stackables.Materials).GetItems(
                (int)CurrentSort.MaterialSortType)
                .Select(x => new MaterialThumbnailContentModel(x,
                    QuantityDisplayMode.Hidden,
                    isAlwaysShowQuantity: false)).ToArray();
        }

        public ItemSort CurrentSort
        {
            get { return _group.CurrentSort; }
            // Setting the same sort again still rebuilds and reassigns the list.
            set
            {
                _group.CurrentSort = value;
                MaterialContents = ToContentModels();
            }
        }

        private struct NotifyRecord
        {
            public MaterialThumbnailContentModel[] MaterialContents;
        }
    }
}
