using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigatables;
using TaskStateMachine;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;

namespace TaskNavigation.Behaviours
{
    /// <summary>
    /// The view of one navigator state; NavigateTo leaves it for a key of its own choosing.
    /// </summary>
    public abstract class PageViewBase : NavigatableBase, IComposite
    {
        TaskCompletionSource<TransitionKey> _navigated = new TaskCompletionSource<TransitionKey>();

        /// <summary>
        /// Run once the page is loaded, before its transitions are awaited; null runs nothing.
        /// </summary>
        protected virtual IEnumerator LoadedIterator => null;

        internal Task LoadedAsync(CancellationToken ct)
        {
            var loaded = LoadedIterator;
            return loaded == null ? Task.CompletedTask : TaskHelper.StartCoroutine(loaded, ct);
        }

        /// <summary>
        /// Leaves the page for the key; AwaitNavigatedTo completes with it.
        /// </summary>
        protected void NavigateTo(TransitionKey key) => _navigated.TrySetResult(key);

        /// <summary>
        /// Completes with the key of the next NavigateTo, or of one that nothing has awaited yet.
        /// </summary>
        public async Task<TransitionKey> AwaitNavigatedTo(CancellationToken ct)
        {
            var navigated = _navigated;
            var key = await navigated.Task.WaitAsync(ct);
            if (_navigated == navigated) _navigated = new TaskCompletionSource<TransitionKey>();
            return key;
        }

        /// <summary>
        /// The context the page was made on (the main thread's), for work that must come back to it.
        /// </summary>
        protected SynchronizationContext SynchronizationContext { get; } = SynchronizationContext.Current;
    }

    /// <summary>
    /// A page of the scene whose behaviour is TScene.
    /// </summary>
    public abstract class PageViewBase<TScene> : PageViewBase where TScene : Object
    {
        TScene _mainScene;

        public TScene MainScene
        {
            get
            {
                if (_mainScene == null) _mainScene = FindObjectOfType<TScene>();
                return _mainScene;
            }
        }
    }
}
