/*
 * Lists the smithy's materials as thumbnail content models in the group's current sort. Setting
 * CurrentSort stores the sort on the shared group model and rebuilds the list.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using WelneLio.Inventories;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.SmithyCombineMaterial
{
	public class SmithyCombineMaterialSelectionViewModel : BindableBase
	{
		private readonly SmithyModel _model;
		private readonly SmithyCombineMaterialGroupModel _group;

		private IEnumerable<MaterialThumbnailContentModel> _materialContents;
		public IEnumerable<MaterialThumbnailContentModel> MaterialContents {
			get { return _materialContents; }
			private set { this.SetProperty(ref _materialContents, value); }
		}

		public ItemSort CurrentSort
		{
			get { return _group.CurrentSort; }
			set {
				_group.CurrentSort = value;
				MaterialContents = ToContentModels();
			}
		}

		public SmithyCombineMaterialSelectionViewModel(SmithyCombineMaterialGroupModel group)
		{
			_group = group;
			_model = group.Smithy;
			MaterialContents = ToContentModels();
		}

		private IEnumerable<MaterialThumbnailContentModel> ToContentModels()
		{
			// The cast throws InvalidCastException if the materials inventory is not an
			// ISortableInventory<Material>; the sort type is passed as its int value.
			var materials = ((ISortableInventory<Material>)_model.Stackables.Materials).GetItems((int)CurrentSort.MaterialSortType);
			// Left lazy, so each enumeration makes new content models.
			return materials.Select(x => new MaterialThumbnailContentModel(x, QuantityDisplayMode.AvailableQuantity, false));
		}
	}
}
