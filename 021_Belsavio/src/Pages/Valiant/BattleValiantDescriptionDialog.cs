using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Valiant
{
	public enum DialogIcon
	{
		Information
	}

	/// <summary>
	/// Builds the common message dialog that tells the player about a hero (e.g. a skin just obtained).
	/// </summary>
	public static class BattleValiantDescriptionDialog
	{
		public enum DialogMode
		{
			OkOnly
		}

		public static CommonDialogModel Create(DialogMode mode, string title, DialogIcon icon, string description, string buttonLabel)
		{
			return new CommonDialogModel(title, description, CommonDialogMode.OkOnly, new[] { buttonLabel });
		}
	}
}
