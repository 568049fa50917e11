using System;
using System.Collections;
using System.Threading.Tasks;
using Belsavio.Pages;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.UI.Controls;

namespace Belsavio
{
    /// <summary>
    /// Dialogs that a view's coroutine shows and waits on, on the view's dialog group (or the current page's).
    /// </summary>
    public static class DialogCoroutineExtensions
    {
        static DialogGroup GroupOf(IComposite view) => view.GetDataBagValue<DialogGroup>() ?? MainScene.Current.GetCurrentPageDialogGroup();

        /// <summary>
        /// The yes/no dialog under the title.
        /// </summary>
        public static ConfirmationTask OpenConfirmationYesNo(this IComposite view, string title, string message)
        {
            return new ConfirmationTask(GroupOf(view).ShowModalResultDialogAsync<bool>(new CommonDialogModel(title, message, CommonDialogMode.YesNo, null)));
        }

        /// <summary>
        /// Shows the model's dialog, a TDialog, modally; ends when it has closed.
        /// </summary>
        public static IEnumerator StartDialogCoroutine<TDialog>(this IComposite view, object model) where TDialog : DialogBase
        {
            return GroupOf(view).ShowModalDialogAsync(model).AsCoroutine();
        }
    }

    /// <summary>
    /// Runs in a coroutine until the dialog has closed; GetResult then tells how it closed.
    /// </summary>
    public class ConfirmationTask : IEnumerator
    {
        readonly Task<bool> _task;

        public ConfirmationTask(Task<bool> task)
        {
            _task = task;
        }

        public object Current => null;

        public bool MoveNext() => !_task.IsCompleted;

        public void Reset() { }

        public ConfirmationResult GetResult() => new ConfirmationResult(_task);
    }

    /// <summary>
    /// How a confirmation closed: Ok gets the answer only when the dialog closed with one (not failed or cancelled).
    /// </summary>
    public struct ConfirmationResult
    {
        readonly Task<bool> _task;

        public ConfirmationResult(Task<bool> task)
        {
            _task = task;
        }

        public void Ok(Action<bool> onOk)
        {
            if (_task.Status == TaskStatus.RanToCompletion)
                onOk(_task.Result);
        }
    }
}
