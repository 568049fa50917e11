/*
 * Shows a field boss dialog as a modal result dialog and exposes the wait as a Task run through a
 * coroutine. While the dialog is pending, the group's data-context-changing and closed events
 * invoke the caller's callbacks only for this dialog's model. Both subscriptions are disposed once
 * the result has been handed back.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using TaskNavigation.Navigatables.Dialogs;
using TaskStateMachine;

namespace Belsavio.Pages.Field
{
    public static class FieldBossDialogExtensions
    {
        public static Task<FieldBossDialogResult> DialogShowingOn(
            this DialogGroup dg,
            FieldBossDialogModel vm,
            Action onDataContextChanging,
            Action onClosing,
            CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<FieldBossDialogResult>(c => DialogShowingOnIterator(c, dg, vm, onDataContextChanging, onClosing, ct));
        }

        static IEnumerator DialogShowingOnIterator(
            Action<FieldBossDialogResult> setResult,
            DialogGroup dg,
            FieldBossDialogModel vm,
            Action onDataContextChanging,
            Action onClosing,
            CancellationToken ct)
        {
            var task = dg.ShowModalResultDialogAsync<FieldBossDialogResult>(vm, ct);

            using (dg.DialogDataContextChanging.Subscribe(x =>
            {
                // Reference comparison ignores events raised for other dialogs shown in the same
                // group.
                if (x.DataContext == vm)
                {
                    onDataContextChanging();
                }
            }))
            using (dg.DialogClosed.Subscribe(x =>
            {
                if (x.DataContext == vm)
                {
                    onClosing();
                }
            }))
            {
                // The subscriptions stay alive until after this yield; a faulted or cancelled
                // dialog task makes task.Result throw an AggregateException.
                yield return task;

                setResult(task.Result);
            }
        }
    }
}
