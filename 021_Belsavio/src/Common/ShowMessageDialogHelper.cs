using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common
{
    /// <summary>
    /// Message dialog models: a message with an Ok button, and a cancel button when one is given.
    /// </summary>
    public static class ShowMessageDialogHelper
    {
        /// <summary>The Ok button's label.</summary>
        public static string okTextInfo() => I2.Loc.ScriptLocalization.TermDefinition_Common.Ok;

        public static CommonDialogModel createShowMessageDialogModel(string message, string okButtonInfo, string cancelButtonInfo = null, string title = null)
        {
            return cancelButtonInfo == null
                ? new CommonDialogModel(title, message, CommonDialogMode.Ok, new[] { okButtonInfo })
                : new CommonDialogModel(title, message, CommonDialogMode.YesNo, new[] { okButtonInfo, cancelButtonInfo });
        }
    }
}
