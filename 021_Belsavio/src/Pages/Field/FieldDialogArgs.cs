/*
 * Bundles what MarchAsync needs to show one modal dialog: the model to show, callbacks run just
 * before showing and just after closing, an async callback that turns the dialog's result into a
 * TransitionKey, and the token that cancels the dialog itself.
 */
using System;
using System.Threading;
using SystemAsync;
using TaskStateMachine;

namespace Belsavio.Pages.Field
{
    public struct FieldDialogArgs<TResult>
    {
        /// <summary>
        /// Chaining to this() zero-initialises the auto-property backing fields so the private
        /// setters below may be used inside a struct constructor.
        /// </summary>
        public FieldDialogArgs(
            object dialogModel,
            Action onDataContextChanging,
            Action onClosing,
            AsyncFunc<TResult, TransitionKey> onClosedAsync,
            CancellationToken ct) : this()
        {
            DialogModel = dialogModel;
            OnDataContextChanging = onDataContextChanging;
            OnClosing = onClosing;
            OnClosedAsync = onClosedAsync;
            CancellationToken = ct;
        }

        public object DialogModel { get; private set; }

        public Action OnDataContextChanging { get; private set; }

        public Action OnClosing { get; private set; }

        public AsyncFunc<TResult, TransitionKey> OnClosedAsync { get; private set; }

        public CancellationToken CancellationToken { get; private set; }
    }
}
