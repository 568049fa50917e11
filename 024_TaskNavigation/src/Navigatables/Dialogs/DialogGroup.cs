using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using WelneLio;
using Object = UnityEngine.Object;

namespace TaskNavigation.Navigatables.Dialogs
{
    /// <summary>
    /// The dialog about to receive its data context.
    /// </summary>
    public class DialogDataContextChangingEventArgs : EventArgs
    {
        public DialogDataContextChangingEventArgs(DialogBase dialog, object dataContext)
        {
            Dialog = dialog;
            DataContext = dataContext;
        }

        public DialogBase Dialog { get; }
        public object DataContext { get; }
    }

    /// <summary>
    /// Shows dialogs for models on a panel. The view of a model is the dialog type whose DataContextType, its own or
    /// inherited, names the model's type (or a base of it), made from the prefab named after that type. A modal dialog
    /// shows at once, over those already shown (a dialog's own confirmation over it); every dialog ends when the group's
    /// token is cancelled.
    /// </summary>
    public class DialogGroup
    {
        static readonly ConcurrentDictionary<Type, Type> ViewTypes = new ConcurrentDictionary<Type, Type>();

        readonly Transform _panel;
        readonly CancellationToken _ct;
        readonly Subject<DialogBase> _dialogShowing = new Subject<DialogBase>();
        readonly Subject<DialogBase> _dialogClosed = new Subject<DialogBase>();
        readonly Subject<DialogDataContextChangingEventArgs> _dialogDataContextChanging = new Subject<DialogDataContextChangingEventArgs>();

        public DialogGroup() : this(null, CancellationToken.None) { }

        public DialogGroup(GameObject panel, CancellationToken ct)
        {
            _panel = panel == null ? null : panel.transform;
            _ct = ct;
        }

        public IObservable<DialogBase> DialogShowing => _dialogShowing;
        public IObservable<DialogBase> DialogClosed => _dialogClosed;
        public IObservable<DialogDataContextChangingEventArgs> DialogDataContextChanging => _dialogDataContextChanging;

        public Task<T> ShowModalResultDialogAsync<T>(object model, CancellationToken ct = default(CancellationToken)) => ShowModalResultDialogAsync<T>(model, ct, null);

        /// <summary>
        /// Shown under parent, else on the group's panel.
        /// </summary>
        internal async Task<T> ShowModalResultDialogAsync<T>(object model, CancellationToken ct, GameObject parent)
        {
            return ((ResultDialogBase<T>)await ShowAsync(model, ct, parent)).Result;
        }

        public Task ShowModalDialogAsync(object model, CancellationToken ct = default(CancellationToken)) => ShowAsync(model, ct);

        /// <summary>
        /// The result the dialog closed with, when it is text.
        /// </summary>
        public Task<string> ShowModalDialogWithCloseResult(object model, CancellationToken ct) => ShowDialogAsync(model, ct);

        /// <summary>
        /// Shown at once; completes with the result it closed with, when it is text.
        /// </summary>
        public async Task<string> ShowDialogAsync(object model, CancellationToken ct = default(CancellationToken))
        {
            return await (await ShowAsync(model, ct)).Closed.ToTask() as string;
        }

        /// <summary>
        /// Shows the dialog of the model until it is closed; cancelling ct or the group's token closes it and cancels.
        /// </summary>
        public async Task<DialogBase> ShowAsync(object model, CancellationToken ct, GameObject parent = null)
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct, _ct))
            {
                var dialog = (DialogBase)NavigatableBase.Create(GetViewType(model.GetType()), parent == null ? _panel : parent.transform, cts.Token);
                dialog.Group = this;
                try
                {
                    _dialogDataContextChanging.OnNext(new DialogDataContextChangingEventArgs(dialog, model));
                    dialog.DataContext = model;
                    _dialogShowing.OnNext(dialog);
                    await dialog.InitializeAsync(cts.Token);
                    await dialog.Closed.ToTask(cts.Token);
                    return dialog;
                }
                finally
                {
                    cts.Cancel();
                    Object.Destroy(dialog.gameObject);
                    _dialogClosed.OnNext(dialog);
                }
            }
        }

        /// <summary>
        /// Shown at once, beside any modal dialog; completes with its result.
        /// </summary>
        public async Task<T> ShowResultDialogAsync<T>(object model, CancellationToken ct = default(CancellationToken))
        {
            return ((ResultDialogBase<T>)await ShowAsync(model, ct)).Result;
        }

        /// <summary>
        /// Completes once the group's canvas is loaded: its panel, given when the group was made.
        /// </summary>
        public Task WaitLoadCanvasAsync(CancellationToken ct) => Task.CompletedTask;

        /// <summary>
        /// The locks the group's canvas offers its dialogs.
        /// </summary>
        public Belsavio.Pages.DialogScope QueryingDialogScope { get; } = new Belsavio.Pages.DialogScope();

        static Type GetViewType(Type modelType) => ViewTypes.GetOrAdd(modelType, t =>
        {
            for (var type = t; type != null; type = type.BaseType)
            {
                var view = type.Assembly.GetTypes().FirstOrDefault(v => typeof(DialogBase).IsAssignableFrom(v) && !v.IsAbstract
                    && v.GetCustomAttributes(typeof(DataContextTypeAttribute), true).Cast<DataContextTypeAttribute>().Any(a => a.SourceType == type));
                if (view != null) return view;
            }
            throw new InvalidOperationException("no dialog shows " + t.FullName);
        });

        readonly Task _shown;
        readonly System.Collections.Generic.List<object> _models = new System.Collections.Generic.List<object>();

        /// <summary>
        /// A group standing for the dialogs that shown shows: done when shown is.
        /// </summary>
        public DialogGroup(Task shown) : this()
        {
            _shown = shown;
        }

        /// <summary>
        /// Whether the dialogs the group was made from have closed; a group made otherwise has none to wait for.
        /// </summary>
        public bool IsCompleted => _shown == null || _shown.IsCompleted;

        /// <summary>
        /// Adds a model whose dialog is shown, after those added before it, when the group's models are shown.
        /// </summary>
        public void Add(object model)
        {
            _models.Add(model);
        }

        /// <summary>
        /// The models added to the group, in order.
        /// </summary>
        public System.Collections.Generic.IEnumerable<object> Models => _models;
    }
}
