/*
 * Opens the troop creation and detail dialogs modally on the user's dialog group, passing only the
 * model held by the options. The creation task yields the dialog's SoldierCreateResult; the detail
 * task carries no result.
 */
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Dialog;

namespace Belsavio.Pages.Soldier
{
	public class SoldierCreationDialogOptions
	{
		/// <summary>
		/// Set by the caller; this class has no constructor that fills it.
		/// </summary>
		public SoldierCreationDialogModel Model;
	}

	public class SoldierDetailDialogOptions
	{
		public SoldierDetailDialogOptions(SoldierDetailDialogModel model)
		{
			Model = model;
		}

		public SoldierDetailDialogModel Model;
	}

	/// <summary>
	/// Shows the troop dialogs on the user's dialog group.
	/// </summary>
	public static class SoldierDialogExtensions
	{
		public static Task<SoldierCreationDialogModel.SoldierCreateResult> ShowSoldierCreationDialogAsync(this IDialogUser user, SoldierCreationDialogOptions options, CancellationToken ct)
		{
			return user.GetDialogGroup().ShowModalResultDialogAsync<SoldierCreationDialogModel.SoldierCreateResult>(options.Model, ct);
		}

		public static Task ShowSoldierDetailDialogAsync(this IDialogUser user, SoldierDetailDialogOptions options, CancellationToken ct)
		{
			return user.GetDialogGroup().ShowModalDialogAsync(options.Model, ct);
		}
	}
}
