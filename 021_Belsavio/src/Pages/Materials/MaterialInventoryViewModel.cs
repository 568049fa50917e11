/*
 * Supplies the inventory grid with thumbnail models built from the material inventory, ordered by
 * the sort kept in the group model.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Materials;
using GeneratedCommon.Data;
using WelneLio.Inventories;

namespace Belsavio.Pages.Materials
{
    public class MaterialInventoryViewModel : BindableBase
    {
        private readonly MaterialGroupModel _group;
        IEnumerable<MaterialThumbnailContentModel> _materialContents;
        INotifyItemChangedInventory<DataModels.Material> _materialInventory;

        public MaterialInventoryViewModel(MaterialGroupModel group,
            INotifyItemChangedInventory<DataModels.Material> inventory)
        {
            _group = group;
            _materialInventory = inventory;
            MaterialContents = ToContentModels();
            // The scroll position is read once from the group model here and is not kept in step
            // with it afterwards.
            ViewPosition = group.InventoryViewPosition;
        }

        public IEnumerable<MaterialThumbnailContentModel> MaterialContents
        {
            get { return _materialContents; }
            private set { SetProperty(ref _materialContents, value, nameof(MaterialInventoryViewModel.MaterialContents)); }
        }

        public float? ViewPosition { get; private set; }

        private IEnumerable<MaterialThumbnailContentModel> ToContentModels()
        {
            // ToArray makes a snapshot, so the contents change only when the constructor or the
            // CurrentSort setter rebuilds them. The sort type is passed to the inventory as its
            // int value.
            return _materialInventory.GetItems((int)CurrentSort.MaterialSortType)
                .Select(x => new MaterialThumbnailContentModel(x, QuantityDisplayMode.Quantity))
                .ToArray();
        }

        public ItemSort CurrentSort
        {
            get { return _group.CurrentSort; }
            set
            {
                // The sort is stored in the group model, so later view models of the same group
                // start with it. Only MaterialContents raises a notification.
                _group.CurrentSort = value;
                MaterialContents = ToContentModels();
            }
        }
    }
}
