/*
 * Wraps a data-layer banner item as a content model that exposes only its image id.
 */
namespace Belsavio.Common
{
	using Belsavio.DataModels;

	public class DocumentItemBannerContentModel
		: IDocumentItemContentModel
	{
		public DocumentItemBannerContentModel(Belsavio.DataModels.DocumentItemBanner item)
		{
			ImageId = item.ImageId;
		}

		public int ImageId { get; private set; }
	}
}
