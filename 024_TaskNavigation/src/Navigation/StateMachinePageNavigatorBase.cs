using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskNavigation.Behaviours;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables;
using TaskStateMachine;
using Object = UnityEngine.Object;

namespace TaskNavigation.Navigation
{
    /// <summary>
    /// A page group as a state machine: each state (AddState) shows a page and names the next key. A state key
    /// goes on to that state, PageBack to the state before, None runs the state again; a state with no step (Close),
    /// GroupBack or PageBack from the first state ends the group going back, a group key ends it going to that group.
    /// </summary>
    public abstract class StateMachinePageNavigatorBase : IPageNavigatorBase
    {
        readonly Dictionary<int, Func<CancellationToken, Task<TransitionKey>>> _states = new Dictionary<int, Func<CancellationToken, Task<TransitionKey>>>();
        readonly List<int> _stack = new List<int>();
        readonly AsyncHandlerList<NavigationEventArgs> _navigatedFrom = new AsyncHandlerList<NavigationEventArgs>();
        readonly AsyncHandlerList<NavigationEventArgs> _dataContextChanged = new AsyncHandlerList<NavigationEventArgs>();
        readonly AsyncHandlerList<NavigationEventArgs> _loaded = new AsyncHandlerList<NavigationEventArgs>();
        readonly AsyncHandlerList<NavigationEventArgs> _disposing = new AsyncHandlerList<NavigationEventArgs>();
        readonly AsyncHandlerList<NavigationEventArgs> _navigatingTo = new AsyncHandlerList<NavigationEventArgs>();
        readonly AsyncHandlerList<NavigationEventArgs> _destroying = new AsyncHandlerList<NavigationEventArgs>();
        readonly Subject<NavigationErrorArg> _error = new Subject<NavigationErrorArg>();
        bool _initialized;
        CancellationTokenSource _pageCancel;
        // The state run last ran in the page shown (RunInPageAsync), and the state now run was come back to from it.
        bool _ranInPage;
        bool _backInPage;

        /// <summary>
        /// The states entered and not gone back from, the current one last.
        /// </summary>
        public IEnumerable<int> StateStack => _stack.ToArray();

        public object CurrentPage { get; private set; }

        public IAsyncEvent<NavigationEventArgs> NavigatedFrom => _navigatedFrom;
        public IAsyncEvent<NavigationEventArgs> DataContextChanged => _dataContextChanged;
        public IAsyncEvent<NavigationEventArgs> Loaded => _loaded;
        public IAsyncEvent<NavigationEventArgs> Disposing => _disposing;
        public IAsyncEvent<NavigationEventArgs> NavigatingTo => _navigatingTo;
        public IAsyncEvent<NavigationEventArgs> Destroying => _destroying;
        public IObservable<NavigationErrorArg> Error => _error;

        /// <summary>
        /// Adds the states; called once, before the first run.
        /// </summary>
        protected abstract void Initialize();

        /// <summary>
        /// Transition items every page of the group waits on beside its own.
        /// </summary>
        protected virtual Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator) => null;

        /// <summary>
        /// The data context of a page run without one.
        /// </summary>
        protected virtual object PageDataContext => null;

        /// <summary>
        /// The state stack to start from; null starts at the first state added.
        /// </summary>
        protected virtual IEnumerable<int> GetInitialState(IEnumerable<int> stateStack) => stateStack;

        protected void AddState(int state, Func<CancellationToken, Task<TransitionKey>> run) => _states.Add(state, run);

        public async Task<GroupTransition> RunAsync(IEnumerable<int> stateStack, CancellationToken ct)
        {
            if (!_initialized)
            {
                _initialized = true;
                Initialize();
            }
            _stack.Clear();
            _stack.AddRange(GetInitialState(stateStack) ?? new[] { _states.Keys.First() });
            try
            {
                while (_states.TryGetValue(_stack.Last(), out var run))
                {
                    _ranInPage = false;
                    var key = await run(ct);
                    _backInPage = false;
                    if (key.IsState) _stack.Add(key.State);
                    else if (key.IsPageBack && _stack.Count > 1)
                    {
                        _stack.RemoveAt(_stack.Count - 1);
                        _backInPage = _ranInPage;
                    }
                    else if (key.IsGroup)
                    {
                        await LeavePageAsync(key.GroupKey);
                        return new GroupTransition(key.GroupKey, key.ViewModel);
                    }
                    else if (!key.IsNone) break;
                }
                return null;
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                _error.OnNext(new NavigationErrorArg(e, null));
                throw;
            }
            finally
            {
                await LeavePageAsync(null);
            }
        }

        protected Task<TransitionKey> RunAsync<TPage>(Func<TPage, Transition> transition, CancellationToken ct) where TPage : PageViewBase =>
            RunAsync(PageDataContext, transition, ct);

        /// <summary>
        /// Shows the page with its data context and initialises it, then completes with the key of the first of its
        /// transition items (and the group's common ones) to complete. The page stays until the next state shows one or
        /// the group ends. Come back (PageBack) from a state that ran in the page it showed, it waits in that page as
        /// the state left it.
        /// </summary>
        protected async Task<TransitionKey> RunAsync<TPage>(object dataContext, Func<TPage, Transition> transition, CancellationToken ct) where TPage : PageViewBase
        {
            if (_backInPage && CurrentPage is TPage shown) return await WaitAsync(shown, dataContext, transition);
            var page = await NavigateAsync<TPage>(dataContext, ct);
            return await WaitAsync(page, dataContext, transition);
        }

        /// <summary>
        /// Shows the page on the scene's page panel with its data context and initialises it, leaving the page shown
        /// before; completes with the page once it is loaded.
        /// </summary>
        protected async Task<TPage> NavigateAsync<TPage>(object dataContext, CancellationToken ct) where TPage : PageViewBase
        {
            await LeavePageAsync(null);
            _pageCancel = CancellationTokenSource.CreateLinkedTokenSource(ct);
            // The page is shown on the scene's page panel (none where no scene runs the groups).
            var panel = MainScene != null && MainScene.PagePanel != null ? MainScene.PagePanel.transform : null;
            var page = (TPage)NavigatableBase.Create(typeof(TPage), panel, _pageCancel.Token);
            page.name = "Page";
            CurrentPage = page;
            var args = new NavigationEventArgs(page, dataContext, null, null);
            await _navigatedFrom.InvokeAsync(this, args);
            page.DataContext = dataContext;
            await _dataContextChanged.InvokeAsync(this, args);
            await page.InitializeAsync(page.NavigationToken);
            await _loaded.InvokeAsync(this, args);
            await page.LoadedAsync(page.NavigationToken);
            return page;
        }

        /// <summary>
        /// Runs the state in the page shown, when it is a TPage, with the data context given; else as RunAsync.
        /// </summary>
        protected Task<TransitionKey> RunInPageAsync<TPage>(object dataContext, Func<TPage, Transition> transition, CancellationToken ct) where TPage : PageViewBase
        {
            if (!(CurrentPage is TPage page)) return RunAsync(dataContext, transition, ct);
            _ranInPage = true;
            page.DataContext = dataContext;
            return WaitAsync(page, dataContext, transition);
        }

        protected Task<TransitionKey> RunInPageAsync<TPage>(object dataContext, Func<CancellationToken, Task<TransitionKey>> run, CancellationToken ct) where TPage : PageViewBase =>
            RunInPageAsync<TPage>(dataContext, page => new Transition { run }, ct);

        Task<TransitionKey> WaitAsync<TPage>(TPage page, object dataContext, Func<TPage, Transition> transition) where TPage : PageViewBase
        {
            var items = transition(page);
            foreach (var item in GetCommonTransition(dataContext, this) ?? Enumerable.Empty<Func<CancellationToken, Task<TransitionKey>>>())
                items.Add(item);
            return items.WaitAsync(page.NavigationToken);
        }

        /// <summary>
        /// Leaves and destroys the page shown, if any, once an asynchronously disposable page has ended its own work (its
        /// DisposeAsync; the page goes even when that fails); its events name nextGroupKey when the group is left for it.
        /// </summary>
        async Task LeavePageAsync(string nextGroupKey)
        {
            var page = (PageViewBase)CurrentPage;
            if (ReferenceEquals(page, null)) return;
            CurrentPage = null;
            var args = new NavigationEventArgs(page, page.DataContext, null, nextGroupKey);
            await _navigatingTo.InvokeAsync(this, args);
            await _disposing.InvokeAsync(this, args);
            _pageCancel.Cancel();
            _pageCancel.Dispose();
            try
            {
                if (page is SystemAsync.IAsyncDisposable disposable)
                    await disposable.DisposeAsync();
            }
            finally
            {
                Object.Destroy(page.gameObject);
                await _destroying.InvokeAsync(this, args);
            }
        }

        /// <summary>
        /// The context the navigator was made on (the main thread's).
        /// </summary>
        protected SynchronizationContext SynchronizationContext { get; } = SynchronizationContext.Current;

        Belsavio.Pages.CachedPageMainSceneBase _mainScene;

        /// <summary>
        /// The scene's behaviour that runs the page groups.
        /// </summary>
        public Belsavio.Pages.CachedPageMainSceneBase MainScene
        {
            get { return WelneLio.Support.Unity.ComponentHelper.FindIfNull(ref _mainScene); }
        }

        /// <summary>
        /// Runs the state in the page shown, when it is a TPage, keeping its data context; else as RunAsync with none.
        /// </summary>
        protected Task<TransitionKey> RunInPageAsync<TPage>(Func<CancellationToken, Task<TransitionKey>> run, CancellationToken ct) where TPage : PageViewBase
        {
            if (!(CurrentPage is TPage page)) return RunAsync<TPage>(PageDataContext, p => new Transition { run }, ct);
            _ranInPage = true;
            return WaitAsync(page, page.DataContext, p => new Transition { run });
        }
    }

    /// <summary>
    /// A navigator over the model of its page group.
    /// </summary>
    public abstract class GroupModelStateMachinePageNavigatorBase<TGroupModel> : StateMachinePageNavigatorBase
    {
        protected GroupModelStateMachinePageNavigatorBase(TGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        public TGroupModel GroupModel { get; }

        /// <summary>
        /// A page run without a data context has the group model.
        /// </summary>
        protected override object PageDataContext => GroupModel;
    }
}
