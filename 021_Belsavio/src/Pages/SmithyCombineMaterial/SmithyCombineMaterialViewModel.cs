/*
 * Holds one material item and exposes two bindable lists, ContentModels and RequiredContents,
 * whose private setters raise change notifications through SetProperty. The constructor stores the
 * item first and then passes it to Invalidate.
 */
using System.Collections.Generic;
using GeneratedCommon.Data;
using WelneLio.Inventories;
using Belsavio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.SmithyCombineMaterial
{
	public class SmithyCombineMaterialViewModel : BindableBase
	{
		/// <summary>
		/// Readonly, so the item given to the constructor stays fixed.
		/// </summary>
		private readonly INotifyItemChangedItem<DataModels.Material> _iMaterial;

		private IList<SmithyCombineMaterialContentModel> _contentModels;
		public IList<SmithyCombineMaterialContentModel> ContentModels {
			get { return _contentModels; }
			private set { this.SetProperty(ref _contentModels, value); }
		}

		private IList<ItemSufficiencyContentModel<DataModels.Material>> _requiredContents;

		public IList<ItemSufficiencyContentModel<DataModels.Material>> RequiredContents {
			get { return _requiredContents; }
			private set { this.SetProperty(ref _requiredContents, value); }
		}

		public SmithyCombineMaterialViewModel(INotifyItemChangedItem<DataModels.Material> iMaterial)
		{
			_iMaterial = iMaterial;
			Invalidate(_iMaterial);
		}

		public void Invalidate(INotifyItemChangedItem<DataModels.Material> iMaterial)
		{
		}
	}
}
