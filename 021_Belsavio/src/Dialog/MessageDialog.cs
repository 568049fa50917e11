using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;

namespace Belsavio.Dialog
{
    /// <summary>
    /// A message dialog on a dialog group: the header and the submessages added under it in the
    /// same frame are shown together, one per line, as a confirmation message on the next frame.
    /// </summary>
    public class MessageDialog
    {
        private readonly List<string> _lines = new List<string>();

        public MessageDialog(DialogGroup group, string header)
        {
            _lines.Add(header);
            Task = TaskHelper.StartCoroutine(ShowIterator(group));
        }

        /// <summary>
        /// Completes when the dialog is closed.
        /// </summary>
        public Task Task { get; private set; }

        public void ShowSubmessage(string message)
        {
            _lines.Add(message);
        }

        private IEnumerator ShowIterator(DialogGroup group)
        {
            yield return null;
            yield return group.ShowConfirmationMessageAsync(string.Join("\n", _lines));
        }
    }
}
