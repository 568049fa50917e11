using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// One position of a board message's writer: an effective title's name and image.
	/// </summary>
	public class AllianceBoardItemDetailPositionContentModel
	{
		public AllianceBoardItemDetailPositionContentModel(EffectiveTitleMaster title)
		{
			Name = title.Name;
			ImageId = title.ImageId;
		}

		public string Name { get; private set; }

		public int ImageId { get; private set; }
	}
}
