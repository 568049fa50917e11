/*
 * Extension methods that let any ICommonSuppressibleDialogUser show a dialog that the player can
 * turn off for a given DialogSuppressionTarget. Both public overloads fetch the shared
 * CommonSuppressibleDialogManager from the user's data bag, pick a title for the target, and
 * forward to a private extension on that manager. The shorter overload fixes Confirmation mode,
 * uses no cancellation token and passes no button labels. The manager's option model decides
 * whether the dialog is skipped, and it is also handed to the dialog model together with the
 * checkbox default.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using UnityEngine;
using UniRx;
using Belsavio.DataModels;
using WelneLio.Unity;
using Belsavio.Common;
using Belsavio.Dialog;

namespace Belsavio.Controls
{
	public static class CommonSuppressibleDialogUserExtensions
	{
		public static Task<bool> ShowCommonSuppressibleDialogAsync(this ICommonSuppressibleDialogUser user, DialogSuppressionTarget target, string description, TaskNavigation.Navigatables.Dialogs.CommonDialogMode mode, CancellationToken ct, IEnumerable<string> buttonLabels = null, bool defaultCheckbox = false, bool defaultResult = true)
		{
			// The user's data bag must hold a CommonSuppressibleDialogManager, because the call
			// goes straight to the fetched value.
			return user.GetDataBagValue<CommonSuppressibleDialogManager>().ShowCommonSuppressibleDialogAsync(user, target, GetTitleText(target), description, mode, defaultCheckbox, defaultResult, ct, buttonLabels);
		}

		public static Task<bool> ShowCommonSuppressibleDialogAsync(this ICommonSuppressibleDialogUser user, DialogSuppressionTarget target, string description, bool defaultCheckbox = false, bool defaultResult = true)
		{
			return user.GetDataBagValue<CommonSuppressibleDialogManager>().ShowCommonSuppressibleDialogAsync(user, target, GetTitleText(target), description, TaskNavigation.Navigatables.Dialogs.CommonDialogMode.Confirmation, defaultCheckbox, defaultResult, CancellationToken.None, null);
		}

		/// <summary>
		/// A target the player chose to hide is not shown and answers defaultResult.
		/// </summary>
		static async Task<bool> ShowCommonSuppressibleDialogAsync(this CommonSuppressibleDialogManager manager, ICommonSuppressibleDialogUser user, DialogSuppressionTarget target, string title, string description, TaskNavigation.Navigatables.Dialogs.CommonDialogMode mode, bool defaultCheckbox, bool defaultResult, CancellationToken ct, IEnumerable<string> buttonLabels)
		{
			// Checked before any dialog model or dialog group is touched, so a suppressed target
			// makes the task complete synchronously.
			if (manager.Option.IsSuppressedDialog(target))
			{
				return defaultResult;
			}
			var model = new CommonSuppressibleDialogModel(manager.Option, target, title, description, mode, buttonLabels, defaultCheckbox);
			// The bool the modal dialog closes with is returned unchanged, and ct is passed on to
			// the show call.
			return await user.GetDialogGroup().ShowModalResultDialogAsync<bool>(model, ct);
		}

		private static string GetTitleText(DialogSuppressionTarget target)
		{
			// The four start targets and every other target get the same localized Confirm term,
			// spaced by InsertAutoSpacing with 10.
			switch (target)
			{
				case DialogSuppressionTarget.WarStart:
				case DialogSuppressionTarget.FarmStart:
				case DialogSuppressionTarget.DungeonStart:
				case DialogSuppressionTarget.ConquestStart:
					return I2.Loc.ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing(10);
			}
			return I2.Loc.ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing(10);
		}
	}
}
