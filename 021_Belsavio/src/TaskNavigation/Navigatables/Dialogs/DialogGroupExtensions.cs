/*
 * Convenience overloads for warning and confirmation messages on a DialogGroup that fix the text
 * alignment to Left. Each of the four passes all its other arguments unchanged to the matching
 * overload that also takes a TextAlignment. By default the mode is Semimodal and no creation
 * options or custom button labels are given.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.UI.Controls;
using UnityEngine;
using UniRx;

namespace TaskNavigation.Navigatables.Dialogs
{
    public static partial class DialogGroupExtensions
    {
        public static Task<bool> ShowWarningMessageAsync(this DialogGroup group, string description, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            // The alignment goes in right after the description, so mode, options and labels each
            // move one place along in the target overload.
            return ShowWarningMessageAsync(group, description, TextAlignment.Left, mode, options, buttonLabels);
        }
        public static Task<bool> ShowWarningMessageAsync(this DialogGroup group, string description, CancellationToken immediateCt, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            // In the target overload, immediateCt sits between the alignment and the mode, so this
            // order has to match it exactly.
            return ShowWarningMessageAsync(group, description, TextAlignment.Left, immediateCt, mode, options, buttonLabels);
        }
        public static Task<bool> ShowConfirmationMessageAsync(this DialogGroup group, string description, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            // Mirrors the warning overload, with the same Left alignment and the same defaults,
            // but for a confirmation message.
            return ShowConfirmationMessageAsync(group, description, TextAlignment.Left, mode, options, buttonLabels);
        }
        public static Task<bool> ShowConfirmationMessageAsync(this DialogGroup group, string description, CancellationToken immediateCt, CommonDialogMode mode = CommonDialogMode.Semimodal, DialogCreationOptions? options = null, IEnumerable<string> buttonLabels = null)
        {
            // Keeps immediateCt in the same place as the warning version, after the alignment and
            // before the mode.
            return ShowConfirmationMessageAsync(group, description, TextAlignment.Left, immediateCt, mode, options, buttonLabels);
        }
    }
}
