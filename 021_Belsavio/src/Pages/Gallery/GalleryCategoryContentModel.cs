/*
 * Wraps one gallery category type so the gallery page's list can show it and hand it back when
 * clicked.
 */
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;


namespace Belsavio.Pages.Gallery
{
	public class GalleryCategoryContentModel : DisposeOnDetachingBindableBase
	{
		public GalleryCategoryContentModel(GalleryMasterType masterType)
		{
			MasterType = masterType;
		}

		public GalleryMasterType MasterType { get; private set; }
	}


}
