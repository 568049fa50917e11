using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;
using WelneLio.ComponentModel;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view behaviour bound to a data context. A new context raises DataContextChanged, calls SetData
    /// and ends the disposables of the previous one; property changes of the context are raised as
    /// SourcePropertyChangedEvent and SourcePropertyChanged. An attachable context is attached while it is the view's.
    /// </summary>
    public class CommonView : AsyncFrameworkElement, BindingTarget.IBindingTarget
    {
        object _dataContext;
        readonly Subject<object> _dataContextChanged = new Subject<object>();
        readonly Subject<BindingTarget.EventPattern<PropertyChangedEventArgs>> _sourcePropertyChanged = new Subject<BindingTarget.EventPattern<PropertyChangedEventArgs>>();
        readonly CancellationTokenSource _destroyed = new CancellationTokenSource();
        CancellationTokenSource _unsubscribed = new CancellationTokenSource();

        /// <summary>Raised by the view (its button, its item) with the view as sender.</summary>
        protected readonly Subject<ViewEventPattern> _Click = new Subject<ViewEventPattern>();

        public IObservable<ViewEventPattern> Click => _Click;

        /// <summary>Raised by the view when it is held (a long press) with the view as sender.</summary>
        protected readonly Subject<ViewEventPattern> _Hold = new Subject<ViewEventPattern>();

        public IObservable<ViewEventPattern> Hold => _Hold;

        /// <summary>Raised when a pointer goes down (pressed) and up again on the view.</summary>
        protected readonly Subject<PressEventPattern> _Press = new Subject<PressEventPattern>();

        public IObservable<PressEventPattern> Press => _Press;

        /// <summary>Cancelled when the view is destroyed.</summary>
        public CancellationToken CancelOnDestroy => _destroyed.Token;

        /// <summary>Cancelled when the data context changes or the view is destroyed.</summary>
        public CancellationToken CancelOnUnsubscribed => _unsubscribed.Token;

        /// <summary>Whether the view's game object is active.</summary>
        public virtual bool IsVisible
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        /// <summary>Ends with the view.</summary>
        public CompositeDisposable Disposables { get; } = new CompositeDisposable();

        /// <summary>Ends with the current data context.</summary>
        public CompositeDisposable DataContextDisposables { get; private set; } = new CompositeDisposable();

        public bool IsStarted { get; private set; }

        readonly TaskCompletionSource<bool> _initialized = new TaskCompletionSource<bool>();

        /// <summary>Completes once the view has run OnInitialized and its StartAsync has ended.</summary>
        public Task InitializedTask => _initialized.Task;

        public IObservable<object> DataContextChanged => _dataContextChanged;

        public IObservable<BindingTarget.EventPattern<PropertyChangedEventArgs>> SourcePropertyChangedEvent => _sourcePropertyChanged;

        public object ViewModel => DataContext;

        public override object DataContext
        {
            get { return _dataContext; }
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                if (_dataContext is INotifyPropertyChanged old)
                    old.PropertyChanged -= OnSourcePropertyChanged;
                DataContextDisposables.Dispose();
                DataContextDisposables = new CompositeDisposable();
                _unsubscribed.Cancel();
                _unsubscribed = new CancellationTokenSource();
                (_dataContext as IAttachable)?.OnDetaching();
                _dataContext = value;
                (value as IAttachable)?.OnAttaching();
                if (value is INotifyPropertyChanged source)
                    source.PropertyChanged += OnSourcePropertyChanged;
                SetData(value);
                OnDataContextChanged();
                _dataContextChangedTask = value == null ? Task.CompletedTask : OnDataContextChangedAsync(CancelOnUnsubscribed);
                _dataContextChanged.OnNext(value);
                _dataContextChangedTask = Task.WhenAll(_dataContextChangedTask, _dataContextChangedAsync.InvokeAsync(this, value));
            }
        }

        Task _dataContextChangedTask = Task.CompletedTask;

        /// <summary>Sets the data context; the task is the work its change started (OnDataContextChangedAsync).</summary>
        public Task SetDataContextAsync(object value)
        {
            DataContext = value;
            return _dataContextChangedTask;
        }

        /// <summary>A property of the data context changed: raises SourcePropertyChanged and SourcePropertyChangedEvent.</summary>
        void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SourcePropertyChanged(sender, e);
            _sourcePropertyChanged.OnNext(new BindingTarget.EventPattern<PropertyChangedEventArgs>(sender, e));
        }

        protected virtual void SetData(object source) { }

        protected virtual void OnDataContextChanged() { }

        /// <summary>Runs on each new data context (none for a null one); the token is cancelled by the next one.</summary>
        protected virtual Task OnDataContextChangedAsync(CancellationToken ct) => Task.CompletedTask;

        /// <summary>Runs once when the view starts, before StartInternal; the token is cancelled when it is destroyed.</summary>
        protected virtual void OnInitialized(CancellationToken ct) { }

        /// <summary>Runs once when the view starts, after OnInitialized; InitializedTask waits for it.</summary>
        protected virtual Task StartAsync(CancellationToken ct) => Task.CompletedTask;

        protected virtual void SourcePropertyChanged(object sender, PropertyChangedEventArgs e) { }

        /// <summary>Runs when the view awakes, before AwakeInternal; the token is cancelled when it is destroyed.</summary>
        protected virtual Task AwakeAsync(CancellationToken ct) => Task.CompletedTask;

        protected virtual void AwakeInternal() { }

        protected virtual void StartInternal() { }

        protected virtual void OnEnableInternal() { }

        protected virtual void OnDisableInternal() { }

        protected virtual void OnDestroyInternal() { }

        protected void Awake()
        {
            AwakeAsync(CancelOnDestroy).FireAndForget();
            AwakeInternal();
        }

        protected void Start()
        {
            IsStarted = true;
            OnInitialized(CancelOnDestroy);
            StartAsync(CancelOnDestroy).ContinueWith(_ => _initialized.TrySetResult(true), TaskContinuationOptions.ExecuteSynchronously);
            StartInternal();
        }

        protected void OnEnable() => OnEnableInternal();

        protected void OnDisable() => OnDisableInternal();

        protected void OnDestroy()
        {
            OnDestroyInternal();
            _destroyed.Cancel();
            Disposables.Dispose();
            DataContext = null;
            _unsubscribed.Cancel();
            DataContextDisposables.Dispose();
        }

        /// <summary>
        /// Raises the source view's clicks, holds and presses as the target's own until disposed.
        /// </summary>
        public static IDisposable Subscribe(CommonView source, CommonView target)
        {
            return new CompositeDisposable(
                source.Click.Subscribe(target._Click.OnNext),
                source.Hold.Subscribe(target._Hold.OnNext),
                source.Press.Subscribe(target._Press.OnNext));
        }

        /// <summary>
        /// Runs update every interval, errors ignored, until the data context changes.
        /// </summary>
        protected void AddIntervalUpdateForDataContext(Action update, TimeSpan interval, bool isUpdatingFirst = true)
        {
            DataContextDisposables.Add(WelneLio.Timer.IntervalUpdater.Start(update, interval, WelneLio.Timer.ErrorHandlingMethod.Ignore, isUpdatingFirst));
        }

        /// <summary>A property of the view itself changed: raises OnPropertyChanged with the view as sender.</summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>A property of the view itself changed; a view that binds it both ways passes it on to its data context.</summary>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        /// <summary>Sets a property of the view itself; an equal value raises nothing and gives false.</summary>
        protected bool SetProperty<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>Whether the view takes input; a tangible view passes no click on while false.</summary>
        public bool IsEnabled { get; set; } = true;

        readonly SystemAsync.AsyncHandlerList<object> _dataContextChangedAsync = new SystemAsync.AsyncHandlerList<object>();

        /// <summary>Handlers run one after another on each new data context, with it, once DataContextChanged has been raised; SetDataContextAsync waits for them.</summary>
        public SystemAsync.IAsyncEvent<object> DataContextChangedAsync => _dataContextChangedAsync;

        /// <summary>Raised by the view on a click whose press was not a hold, with the view as sender.</summary>
        protected readonly Subject<ViewEventPattern> _ShortClick = new Subject<ViewEventPattern>();

        public IObservable<ViewEventPattern> ShortClick => _ShortClick;
    }
}

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Shows and hides an object together with the data context of its view.
    /// </summary>
    public static class CommonViewGameObjectExtensions
    {
        public static void Enable(this GameObject target, object dataContext)
        {
            var view = target.GetComponent<CommonView>();
            if (view != null)
                view.DataContext = dataContext;
            target.SetActive(true);
        }

        public static void Disable(this GameObject target)
        {
            target.SetActive(false);
            var view = target.GetComponent<CommonView>();
            if (view != null)
                view.DataContext = null;
        }

        /// <summary>Clears the data context of every view on the object and under it.</summary>
        public static void ClearDataContextRecursive(this GameObject target)
        {
            foreach (var view in target.GetComponentsInChildren<CommonView>(true))
                view.DataContext = null;
        }
    }
}
