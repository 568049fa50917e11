using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.GroupNavigation;
using UnityEngine;
using WelneLio.UI.Controls;

namespace Belsavio.Pages
{
    /// <summary>
    /// The scene's behaviour that runs the page groups: on Awake it makes the group navigator on the main thread's
    /// context; on Start it has the scene register its groups (InitializeNavigator), then starts the first one.
    /// Pages are shown on PagePanel.
    /// </summary>
    public abstract class CachedPageMainSceneBase : CommonView
    {
        [SerializeField]
        GameObject _pagePanel;

        public PageGroupNavigator GroupNavigator { get; private set; }

        public GameObject PagePanel
        {
            get { return _pagePanel; }
        }

        protected SynchronizationContext SynchronizationContext { get; private set; }

        protected abstract Task InitializeNavigator(PageGroupNavigator navigator);

        protected override void AwakeInternal()
        {
            SynchronizationContext = SynchronizationContext.Current;
            GroupNavigator = new PageGroupNavigator();
        }

        protected override void StartInternal()
        {
            StartAsync(CancelOnDestroy).FireAndForget();
        }

        protected virtual async Task StartAsync(CancellationToken ct)
        {
            await InitializeNavigator(GroupNavigator);
            GroupNavigator.Start(ct);
        }

        /// <summary>
        /// The type of each page as it is navigated to, before its data context is set.
        /// </summary>
        protected IObservable<Type> Navigating
        {
            get { return Observable.Create<Type>(o => GroupNavigator.PageNavigatedFrom.Subscribe((_, e) => { o.OnNext(e.Page.GetType()); return Task.CompletedTask; })); }
        }
    }
}
