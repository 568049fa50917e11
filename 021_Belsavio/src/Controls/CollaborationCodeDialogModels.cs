/*
 * Three Ok-mode message dialogs for entering a collaboration code, each showing one localized
 * text: invalid code, already activated by this user, and activated.
 */
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Controls
{
    /// <summary>The code is not (or no longer) valid.</summary>
    public class CollaborationCodeInvalidDialogModel : CommonDialogModel
    {
        /// <summary>
        /// Only the message is given; the other base arguments are null and the mode is Ok.
        /// </summary>
        public CollaborationCodeInvalidDialogModel()
            : base(null, I2.Loc.ScriptLocalization.Get("TermDefinition/CollaborationCodeActivator/InvalidCode"), CommonDialogMode.Ok, null) { }
    }

    /// <summary>The user has activated this collaboration already.</summary>
    public class CollaborationCodeAlreadyActivateDialogModel : CommonDialogModel
    {
        /// <summary>
        /// This dialog differs from its siblings only in the localization term it shows.
        /// </summary>
        public CollaborationCodeAlreadyActivateDialogModel()
            : base(null, I2.Loc.ScriptLocalization.Get("TermDefinition/CollaborationCodeActivator/AlreadyActivateUser"), CommonDialogMode.Ok, null) { }
    }

    /// <summary>The code has been activated.</summary>
    public class CollaborationCodeActivateDialogModel : CommonDialogModel
    {
        public CollaborationCodeActivateDialogModel()
            : base(null, I2.Loc.ScriptLocalization.Get("TermDefinition/CollaborationCodeActivator/Activated"), CommonDialogMode.Ok, null) { }
    }
}
