/*
 * Builds a CommonTextInputDialogModel for each text entry case and shows it through a dialog
 * group, returning the entered string as a task. Every helper except the rename one starts from an
 * IDialogUser and goes through ShowDialogAsync, which looks up that user's dialog group. The
 * rename helper calls a DialogGroup directly. The presets differ in title, description, starting
 * text, character limit, validation type and content type.
 */
using System;
using System.Threading.Tasks;
using Belsavio.Dialog;
using WelneLio.UI.Controls;
using UnityEngine.UI;
using I2.Loc;

using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;


namespace Belsavio.Common
{
	public static partial class CommonTextInputDialogModelExtensions
	{
		/// <summary>
		/// Forwards the model object unchanged to the user's dialog group; callers receive the
		/// string result the shown dialog closes with.
		/// </summary>
		public static Task<string> ShowDialogAsync( this IDialogUser dialog, object obj )
		{
			var group = dialog.GetDialogGroup();
			return group.ShowDialogAsync( obj );
		}

		public static Task<string> ShowAllianceNameUpdateDialogAsync( this IDialogUser dialog, string currentName )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.SetAllianceName;
			var description = ScriptLocalization.TermDefinition_CommonTextInputDialog.EnterAllianceName;
			var limitCount = ViewConstants.AllianceNameCharacterLimit;
			// Passes the current name as default text without UsePlaceholder, so it appears as
			// editable text; Name validation applies and there is no minimum length.
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, currentName, limitCount, InputFieldManager.ValidationType.Name, requiredCount: 0, mode: CommonTextInputDialogModel.InputDialogMode.Update);

			return dialog.ShowDialogAsync(commonTextInputDialogModel);
		}

		public static Task<string> ShowAllianceTagUpdateDialogAsync( this IDialogUser dialog, string currentTag )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.SetAllianceShortName;
			var description = ScriptLocalization.TermDefinition_CommonTextInputDialog.AbbreviationForAllianceWhichWillBePrependedToPlayerNameCaseSensitive;
			var limitCount = ViewConstants.AllianceTagCharacterRequiredCount;
			// The limit and the minimum are the same value, so the dialog demands exactly that
			// many characters and its caption uses the exact-count format. Alphanumeric content
			// type restricts what can be typed, and the caution text is appended to the caption.
			var requiredCount = limitCount;
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, currentTag, limitCount, InputFieldManager.ValidationType.Name, requiredCount: requiredCount, contentType: InputField.ContentType.Alphanumeric,
				mode: CommonTextInputDialogModel.InputDialogMode.Update, caution: ScriptLocalization.TermDefinition_CommonTextInputDialog.CanUseAlphabetsAndSymbols);

			return dialog.ShowDialogAsync(commonTextInputDialogModel);
		}

		public static Task<string> ShowAllianceDescriptionUpdateDialogAsync( this IDialogUser dialog, string currentDescription )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.SetAllianceDescription;
			var description = ScriptLocalization.TermDefinition_CommonTextInputDialog.AllianceDescriptionThatWillBeDisplayedInAllianceProfile;
			var limitCount = ViewConstants.AllianceDescriptionCharacterLimit;
			// Free-text presets use ValidationType.None, so only Validate's non-blank check
			// applies before closing.
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, currentDescription, limitCount, InputFieldManager.ValidationType.None, requiredCount: 0, mode: CommonTextInputDialogModel.InputDialogMode.Update);

			return dialog.ShowDialogAsync(commonTextInputDialogModel);
		}

		public static Task<string> ShowAllianceRecruitmentCommentUpdateDialogAsync( this IDialogUser dialog, string currentComment )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.SetRecruitComment;
			var description = ScriptLocalization.TermDefinition_CommonTextInputDialog.SetRecruitCommentThatWillBeDisplayedInRecommendedListOfAlliances;
			var limitCount = ViewConstants.AllianceRecruitmentCommentCharacterLimit;
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, currentComment, limitCount, InputFieldManager.ValidationType.None, requiredCount: 0, mode: CommonTextInputDialogModel.InputDialogMode.Update);

			return dialog.ShowDialogAsync(commonTextInputDialogModel);
		}

		/// <summary>
		/// Starts from an empty field rather than a current value, so Validate rejects OK until a
		/// non-blank name is typed.
		/// </summary>
		public static Task<string> ShowRenameDialogAsync( this DialogGroup manager )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.ChangeName;
			var description = ScriptLocalization.TermDefinition_CommonTextInputDialog.PleaseEnterNewName;
			var limitCount = ViewConstants.UserNameCharacterLimit;
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, string.Empty, limitCount, InputFieldManager.ValidationType.Name, requiredCount: 0, mode: CommonTextInputDialogModel.InputDialogMode.Update);

			return manager.ShowDialogAsync(commonTextInputDialogModel);
		}

		public static Task<string> ShowAllianceInducementMessageInputDialogAsync( this IDialogUser dialog, string selectedUserName, string allianceName )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.RecruitToAlliance;
			// The recipient's name fills the description, and the alliance name fills a suggested
			// message the user can edit before sending.
			var description = String.Format(ScriptLocalization.TermDefinition_CommonTextInputDialog.SendingAllianceRecruitMailToAreYouOkFormat, selectedUserName);
			var defaultText = String.Format(ScriptLocalization.TermDefinition_CommonTextInputDialog.LetFightTogetherAtFormat, allianceName);

			// New mode and a Submit label, which replaces the default Decision label through
			// OkButtonName.
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, defaultText, ViewConstants.InducementMessageLimit, InputFieldManager.ValidationType.None, requiredCount: 0, mode: CommonTextInputDialogModel.InputDialogMode.New, okButtonName: ScriptLocalization.TermDefinition_Common.Submit);

			return dialog.ShowDialogAsync(commonTextInputDialogModel);
		}

		public static Task<string> ShowUserProfileCommentUpdateDialogAsync( this IDialogUser dialog, string currentComment )
		{
			var title = ScriptLocalization.TermDefinition_CommonTextInputDialog.ChangeComment;
			var description = ScriptLocalization.TermDefinition_CommonTextInputDialog.ChangeProfileComment;
			var limitCount = ViewConstants.UserCommentCharacterLimit;
			// Same setup as the other free-text presets, with the user comment limit.
			var commonTextInputDialogModel = new CommonTextInputDialogModel(title, description, currentComment, limitCount, InputFieldManager.ValidationType.None, requiredCount: 0, mode: CommonTextInputDialogModel.InputDialogMode.Update);

			return dialog.ShowDialogAsync(commonTextInputDialogModel);
		}
	}
}
