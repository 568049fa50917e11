/*
 * Holds the fixed data for one selectable movie: the asset name to play, the title, the banner id,
 * and whether playback is horizontal.
 */
using GeneratedCommon;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio
{
	public class ValiantMovieSelectionContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// All values are set once here and have private setters, so no change notification is ever
		/// raised for them.
		/// </summary>
		public ValiantMovieSelectionContentModel(string movieName, string title, int imageId, bool isHorizontal = false)
		{
			MovieName = movieName;
			Title = title;
			ImageId = imageId;
			// Defaults to false and is passed to the movie player when the entry is clicked.
			IsHorizontal = isHorizontal;
		}

		public string MovieName { get; private set; }
		public string Title { get; private set; }
		public bool IsHorizontal { get; private set; }
		public int ImageId { get; private set; }
	}
}
