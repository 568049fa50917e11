/*
 * Opens text-only message dialogs through the group's modal result dialog. Each overload without a
 * token forwards with CancellationToken.None. The confirmation overloads call
 * ShowWarningMessageAsync with the same arguments, so a warning and a confirmation build the same
 * CommonDialogModel and differ only in the name the caller uses.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace TaskNavigation.Navigatables.Dialogs
{
    /// <summary>
    /// Message dialogs: a CommonDialogModel of the text, shown modally; true when its positive button closed it.
    /// </summary>
    public static partial class DialogGroupExtensions
    {
        public static Task<bool> ShowWarningMessageAsync(this DialogGroup group, string description, TextAlignment alignment, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            return ShowWarningMessageAsync(group, description, alignment, CancellationToken.None, mode, options, buttonLabels);
        }

        public static Task<bool> ShowWarningMessageAsync(this DialogGroup group, string description, TextAlignment alignment, CancellationToken immediateCt, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            // The title is null, and only Parent is taken from options; with no options the parent
            // is null too. The mode, button labels and alignment go to the dialog model unchanged.
            return group.ShowModalResultDialogAsync<bool>(new CommonDialogModel(null, description, mode, buttonLabels, alignment), immediateCt, options?.Parent);
        }

        public static Task<bool> ShowConfirmationMessageAsync(this DialogGroup group, string description, TextAlignment alignment, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            return ShowWarningMessageAsync(group, description, alignment, CancellationToken.None, mode, options, buttonLabels);
        }

        public static Task<bool> ShowConfirmationMessageAsync(this DialogGroup group, string description, TextAlignment alignment, CancellationToken immediateCt, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            return ShowWarningMessageAsync(group, description, alignment, immediateCt, mode, options, buttonLabels);
        }
    }
}
