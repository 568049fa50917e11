/*
 * Carries the image id of the hero the zoom dialog loads.
 */
namespace Belsavio.Pages.Valiant
{
	public class ValiantZoomDialogModel
	{
		public ValiantZoomDialogModel(int imageId)
		{
			ImageId = imageId;
		}

		public int ImageId { get; private set; }
	}
}
