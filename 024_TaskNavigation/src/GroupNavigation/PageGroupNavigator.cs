/*
 * Keeps a table of page groups keyed by string and runs one group's page navigator at a time,
 * moving to another group when the running group finishes or when NavigateAsync is called. Start
 * launches the starting group. Each run is awaited in the background by Fire, and the
 * GroupTransition it returns picks the next group; a null key means going back through a history
 * stack. NavigateAsync stops the current group before starting the next, and turns a failed stop
 * into a recovery choice made by Error subscribers. Page events from each navigator are re-raised
 * with old and new group keys filled in, so groups must be added before they are navigated to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace TaskNavigation.GroupNavigation
{
    /// <summary>
    /// Implementing IEnumerable together with Add lets groups be listed in a collection
    /// initializer.
    /// </summary>
    public class PageGroupNavigator : IEnumerable<PageGroupItem>, IDisposable
    {
        /// <summary>
        /// Captured on the constructing thread; Cancel and Error notifications are raised through
        /// it rather than on whatever thread a group run finishes on.
        /// </summary>
        private readonly SynchronizationContext _sync;
        /// <summary>
        /// Groups left by forward navigation, most recent on top; back navigation pops from here.
        /// </summary>
        private readonly Stack<PageGroupHistory> _history = new Stack<PageGroupHistory>();
        /// <summary>
        /// Group being left during a transition; set when a navigation begins and cleared by
        /// OnPageLoaded once the new group's page loads.
        /// </summary>
        private NavigationState _previous;
        private NavigationState _current;
        /// <summary>
        /// Target key of a navigation in progress, used by ResolveNextGroupKey when a page event
        /// carries no group key; cleared once the new navigator exists.
        /// </summary>
        private string _nextGroupKey;
        private Subject<IPageNavigatorBase> _navigatorCreated = new Subject<IPageNavigatorBase>();
        private AsyncHandlerList<NavigationEventArgs> _pageNavigatedFrom = new AsyncHandlerList<NavigationEventArgs>();
        private AsyncHandlerList<NavigationEventArgs> _pageDataContextChanged = new AsyncHandlerList<NavigationEventArgs>();
        private AsyncHandlerList<NavigationEventArgs> _pageLoaded = new AsyncHandlerList<NavigationEventArgs>();
        private AsyncHandlerList<NavigationEventArgs> _pageNavigatingTo = new AsyncHandlerList<NavigationEventArgs>();
        private AsyncHandlerList<NavigationEventArgs> _pageDisposing = new AsyncHandlerList<NavigationEventArgs>();
        private AsyncHandlerList<NavigationEventArgs> _pageDestroying = new AsyncHandlerList<NavigationEventArgs>();
        private Subject<Unit> _cancel = new Subject<Unit>();
        private Subject<NavigationErrorArg> _error = new Subject<NavigationErrorArg>();
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each group key can be added only once.
        /// </summary>
        private readonly Dictionary<string, PageGroupItem> _table = new Dictionary<string, PageGroupItem>();

        public PageGroupNavigator() : this(null) { }

        /// <summary>
        /// A null starting key is filled in by the first Add.
        /// </summary>
        public PageGroupNavigator(string startingGroupKey)
        {
            this.StartingGroupKey = startingGroupKey;
            this._sync = SynchronizationContext.Current;
        }

        public string CurrentGroupKey
        {
            get { return _current?.Key; }
        }

        public object CurrentPage
        {
            get { return _current?.CurrentPage; }
        }

        /// <summary>
        /// Stores the token checked after each group stop, then starts the starting group and
        /// returns its navigator without waiting for the group's run.
        /// </summary>
        public IPageNavigatorBase Start(CancellationToken ct = default(CancellationToken))
        {
            this.CancellationToken = ct;
            return StartNavigation(StartingGroupKey);
        }

        public CancellationToken CancellationToken { get; private set; }

        /// <summary>
        /// A null key is the back signal: the last history entry is resumed, or the starting group
        /// when history is empty.
        /// </summary>
        public Task NavigateBackAsync()
        {
            return NavigateAsync(null);
        }

        /// <summary>
        /// Before Start there is no current group to stop, so the failure is returned as a faulted
        /// task instead of being thrown.
        /// </summary>
        public Task<IPageNavigatorBase> NavigateAsync(string key, object vm = null)
        {
            if (this._current == null)
            {
                return Task.FromException< IPageNavigatorBase>(new InvalidOperationException($"PageGroupNavigator is before the start. key:{key}\n{new StackTrace()}"));
            }

            return NavigateAsyncInternal(key, vm);
        }

        private async Task<IPageNavigatorBase> NavigateAsyncInternal(string key, object vm = null)
        {
            _previous = _current;
            _nextGroupKey = key;
            {
                NavigationUnrecoverableException unrecoverable = null;
                // Stop cancels the group's run and awaits it, so the old group has fully ended
                // before the next one is created.
                try { await _current.Stop(); }
                catch (OperationCanceledException) {  _sync.PostIfNotCurrent(() => _cancel.OnNext(Unit.Default)); }
                catch (NavigationUnrecoverableException ex) { unrecoverable = ex; }
                catch (Exception ex)
                {
                    // Subscribers to Error may set FailbackMethod on the returned args, and the
                    // switch rewrites the target. For example, Reset makes key the starting group
                    // with a fresh view model, while Back makes key null so the history is popped.
                    // Any other value keeps the requested key and view model.
                    var e = await HandleError(ex, _current.Key);
                    switch (e.FailbackMethod)
                    {
                        case NavigationFailbackMethod.ReloadPage: 
                            key = this._current.Key;
                            vm = null;
                            break;
                        case NavigationFailbackMethod.Back: 
                        case NavigationFailbackMethod.NavigateToPrevious:
                            key = null;
                            break;
                        case NavigationFailbackMethod.Reset:
                            key = StartingGroupKey;
                            vm = null;
                            break;
                        case NavigationFailbackMethod.NavigateTo:
                        case NavigationFailbackMethod.NavigateToPreviousAndThenOtherPage:
                            key = e.FailbackNavigateKey;
                            vm = null;
                            break;
                        case NavigationFailbackMethod.ThrowException:
                            unrecoverable = new NavigationUnrecoverableException($"page group failed key:{key}", ex);
                            break;
                    }
                }
                // キャンセルされても中途で止まっている可能性があるので continue
                CancellationToken.ThrowIfCancellationRequested();
                // Checked after the cancellation check, so a canceled token wins over an
                // unrecoverable failure.
                if(unrecoverable != null) throw unrecoverable;
            }
            return StartNavigation(key, vm);
        }

        private IPageNavigatorBase StartNavigation(string key, object vm= null)
        {
            IEnumerable<int> stateStack = null;

            // Back trace: with a history top of key "A", saved state stack s and view model v,
            // group A restarts at state s with v. With empty history, the starting group starts
            // fresh with a null state stack.
            var back = key == null;
            if (back)
            {
                var history = PopHistory();
                key = history?.Key ?? this.StartingGroupKey;
                vm = history?.ViewModel;
                stateStack = history?.StateStack;
            }

            try
            {
                var item = GetItem(key);
                // Clears the accumulated history before the overload below pushes the group just
                // left.
                if (item.HasNoHistory) ClearHistory();

                // 履歴に格納されていたstateStackがnullの場合は一番最初からgroupを開始してよいことを表す
                return StartNavigation(item, stateStack, vm, back);
            }
            catch (Exception e)
            {
                // Any failure here, including an unknown key from GetItem or a failure while
                // creating the navigator, becomes unrecoverable.
                throw new NavigationUnrecoverableException($"page group not found key:{key}", e);
            }
        }
        
        private IPageNavigatorBase StartNavigation(PageGroupItem item, IEnumerable<int> stateStack, object vm=null, bool back=false)
        {
            // The view model comes from the caller or the history; otherwise the group creates a
            // new one.
            vm = vm ?? item.CreateViewModel();

            _current = CreateNavigator(item.Key, vm, stateStack, item);
            _nextGroupKey = null;

            // 次のグループの開始ページで戻るを押したら前のグループの開始ページに行けるように
            if(!back && _previous != null) PushHistory(_previous.ToHistory(), item);

            // Not awaited; the group runs in the background and the navigator is returned at once.
            Fire(_current);

            return _current.Navigator;
        }

        /// <summary>
        /// When the run was canceled by Stop, NavigateAsyncInternal is already choosing the next
        /// group, so this returns. Otherwise the group ended on its own and its transition picks
        /// the next group. Because exceptions are swallowed, a run that fails without cancellation
        /// leaves transition null, which means back.
        /// </summary>
        private async void Fire(NavigationState navigation)
        {
            GroupTransition transition = null;
            try { transition = await navigation.Start(); }
            catch { } // nop

            if (navigation.IsCanceled) return;

            try { await NavigateAsync(transition?.Key, transition?.ViewModel); }
            catch (OperationCanceledException) { }// nop
        }

        /// <summary>
        /// PageNavigatorCreated observers see the navigator before it is subscribed to or run.
        /// </summary>
        private NavigationState CreateNavigator(string key, object vm, IEnumerable<int> stateStack, PageGroupItem item)
        {
            var navigator = item.CreateNavigator(vm);
            _navigatorCreated.OnNext(navigator);
            SubscribePageNavigatorEvents(navigator);

            return new NavigationState(navigator, key, vm, stateStack);
        }

        /// <summary>
        /// State of one group run. Start must be called before Stop or IsCanceled, since the
        /// cancellation source and completion task only exist after Start.
        /// </summary>
        private class NavigationState
        {
            private Task<GroupTransition> _completion;
            private CancellationTokenSource _cancel;
            private readonly IEnumerable<int> _stateStack;

            public bool IsCanceled => _cancel.IsCancellationRequested;
            internal IPageNavigatorBase Navigator { get; }
            internal string Key { get; }
            internal object ViewModel { get; }
            public object CurrentPage { get { return Navigator.CurrentPage; } }

            public NavigationState(IPageNavigatorBase navigator, string key, object viewModel, IEnumerable<int> stateStack)
            {
                this.Navigator = navigator; this.Key = key; this.ViewModel = viewModel; this._stateStack = stateStack;
            }

            internal Task<GroupTransition> Start()
            {
                this._cancel = new CancellationTokenSource();
                return this._completion = Navigator.RunAsync(_stateStack, this._cancel.Token);
            }

            /// <summary>
            /// Saves the navigator's state stack as it is now, not the initial one, so going back
            /// resumes where the group was left.
            /// </summary>
            public PageGroupHistory ToHistory() => new PageGroupHistory(this.Key, Navigator.StateStack, this.ViewModel);

            /// <summary>
            /// Returns the same completion task, so the awaiter observes how the run ended,
            /// including a cancellation exception.
            /// </summary>
            internal Task Stop()
            {
                _cancel.Cancel();
                return this._completion;
            }
        }

        /// <summary>
        /// Stack enumeration yields the most recent entry first.
        /// </summary>
        public IEnumerable<IPageGroupHistory> History => _history.Cast<IPageGroupHistory>();

        private PageGroupHistory PopHistory()
        {
            // Null on an empty stack lets StartNavigation fall back to the starting group.
            return _history.Count == 0 ? null : _history.Pop();
        }

        private void PushHistory(PageGroupHistory history, PageGroupItem next)
        {
            if(history != null && history.Key != next.Key)_history.Push(history); // 履歴を保存
        }

        /// <summary>
        /// Saved view models that are IDisposable are disposed, since they can no longer be
        /// resumed.
        /// </summary>
        private void ClearHistory()
        {
            foreach (var history in _history)
            {
                (history.ViewModel as IDisposable)?.Dispose();
            }
            _history.Clear();
        }

        public IObservable<IPageNavigatorBase> PageNavigatorCreated => _navigatorCreated;
        public IAsyncEvent<NavigationEventArgs> PageNavigatedFrom => _pageNavigatedFrom;
        public IAsyncEvent<NavigationEventArgs> PageDataContextChanged => _pageDataContextChanged;
        public IAsyncEvent<NavigationEventArgs> PageLoaded => _pageLoaded;
        public IAsyncEvent<NavigationEventArgs> PageNavigatingTo => _pageNavigatingTo;
        public IAsyncEvent<NavigationEventArgs> PageDisposing => _pageDisposing;
        public IAsyncEvent<NavigationEventArgs> PageDestroying => _pageDestroying;

        /// <summary>
        /// The navigator's Error is not re-raised directly; it is published through HandleError,
        /// and the failback choice is ignored here.
        /// </summary>
        private void SubscribePageNavigatorEvents(IPageNavigatorBase navigator)
        {
            navigator.NavigatedFrom.Subscribe(OnPageNavigatedFrom);
            navigator.DataContextChanged.Subscribe(OnPageDataContextChanged);
            navigator.Loaded.Subscribe(OnPageLoaded);
            navigator.Disposing.Subscribe(OnPageDisposing);
            navigator.NavigatingTo.Subscribe(OnPageNavigatingTo);
            navigator.Destroying.Subscribe(OnPageDestroying);
            navigator.Error.Subscribe(async ex =>
            {
                await HandleError(ex.Exception, ex.Key);
            });
        }

        /// <summary>
        /// While a transition is in progress, the event is rewritten to carry the old and new group
        /// keys. For a group navigation, the new group's IGroupModel view model is initialized
        /// after subscribers have run.
        /// </summary>
        private async Task OnPageNavigatedFrom(object sender, NavigationEventArgs args)
        {
            if (_previous?.Key != null) args = new NavigationEventArgs(args.Page, args.DataContext, _previous.Key, _current.Key);
            await _pageNavigatedFrom.InvokeAsync(sender, args);
            if (args.IsGroupNavigation)
            {
                var initialize = (_current.ViewModel as IGroupModel)?.InitializeGroupAsync();
                if (initialize != null) await initialize;
            }
        }

        private Task OnPageDataContextChanged(object sender, NavigationEventArgs args)
        {
            if (_previous?.Key != null) args = new NavigationEventArgs(args.Page, args.DataContext, _previous.Key, _current.Key);
            return _pageDataContextChanged.InvokeAsync(sender, args);
        }

        /// <summary>
        /// Clearing _previous ends the transition, so later events in the same group keep their own
        /// keys.
        /// </summary>
        private Task OnPageLoaded(object sender, NavigationEventArgs args)
        {
            if (_previous != null)
            {
                args = new NavigationEventArgs(args.Page, args.DataContext, _previous.Key, _current.Key);
                _previous = null;
            }

            (args.Page as IPageModel)?.InitializePage();
            return _pageLoaded.InvokeAsync(sender, args);
        }

        private Task OnPageDisposing(object sender, NavigationEventArgs args)
        {
            args = ResolveNextGroupKey(args);
            return _pageDisposing.InvokeAsync(sender, args);
        }

        /// <summary>
        /// A group key in the event wins; otherwise the pending target is used. For example,
        /// NavigateAsync("B") from A turns an event with an empty group key into A to B. With
        /// neither, the args are unchanged.
        /// </summary>
        private NavigationEventArgs ResolveNextGroupKey(NavigationEventArgs args)
        {
            var next = !String.IsNullOrEmpty(args.GroupKey.NewValue)
                ? args.GroupKey.NewValue
                : this._nextGroupKey;

            if(next != null)
                args = new NavigationEventArgs(args.Page, args.DataContext, this._current.Key, next);

            return args;
        }

        /// <summary>
        /// Order is subscribers first, then TerminatePage, then TerminateGroupAsync on the view
        /// model of whichever group is current when the event fires.
        /// </summary>
        private async Task OnPageNavigatingTo(object sender, NavigationEventArgs args)
        {
            args = ResolveNextGroupKey(args);
            await _pageNavigatingTo.InvokeAsync(sender, args);

            (args.Page as IPageModel)?.TerminatePage();

            if (args.IsGroupNavigation)
            {
                var terminate = (_current.ViewModel as IGroupModel)?.TerminateGroupAsync();
                if (terminate != null) await terminate;
            }
        }

        private Task OnPageDestroying(object sender, NavigationEventArgs args)
        {
            args = ResolveNextGroupKey(args);
            return _pageDestroying.InvokeAsync(sender, args);
        }

        public void Dispose()
        {
            _pageNavigatedFrom.Dispose();
            _pageNavigatingTo.Dispose();
        }

        public IObservable<Unit> Cancel => _cancel;

        public string StartingGroupKey { get; private set; }

        public IObservable<NavigationErrorArg> Error => _error;

        /// <summary>
        /// Publishes on the captured context and returns the same args object, so any
        /// FailbackMethod set by Error subscribers is seen by NavigateAsyncInternal.
        /// </summary>
        private async Task<NavigationErrorArg> HandleError(Exception ex, string key)
        {
            var args = new NavigationErrorArg(ex, key);
            return await _sync.PostIfNotCurrentAsync(() =>
            {
                _error.OnNext(args);
                return args;
            });
        }

        /// <summary>
        /// An unknown key throws KeyNotFoundException, which StartNavigation wraps as
        /// unrecoverable.
        /// </summary>
        private PageGroupItem GetItem(string key) => this._table[key];

        IEnumerator<PageGroupItem> IEnumerable<PageGroupItem>.GetEnumerator() => this._table.Values.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => this._table.Values.GetEnumerator();

        /// <summary>
        /// The first group added becomes the starting group unless one was given to the
        /// constructor; the item gets a back-reference to this navigator.
        /// </summary>
        public void Add(PageGroupItem item)
        {
            if (StartingGroupKey == null)
            {
                this.StartingGroupKey = item.Key;
            }
            item.Navigator = this;
            this._table.Add(item.Key, item);
        }

        /// <summary>
        /// Items are added in order, so the first one can become the starting group.
        /// </summary>
        public void Add(params PageGroupItem[] items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }
    }
}
