using Belsavio.DataModels;

namespace Belsavio.Pages.Others
{
	/// <summary>
	/// One user in the blacklist.
	/// </summary>
	public class OthersBlacklistContentModel
	{
		public OthersBlacklistContentModel(UserOutline outline)
		{
			Outline = outline;
		}

		public UserOutline Outline { get; private set; }
	}
}
