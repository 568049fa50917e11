/*
 * Drives an alliance mission page whose view can show either mission contents or mission history,
 * both built from the page model's GroupModel. Initialization and the return paths build an
 * AllianceMissionViewModel, wait for its LoadAsync, then give it to the view as its DataContext.
 * The view's DataContext is shared state: history loading replaces it, and AwaitReturn restores
 * the mission model when the view no longer holds one. A canvas group foreground is shown while
 * waiting for a return and hidden after the view's wait completes.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

using Belsavio.Pages;

using WelneLio;
using WelneLio.Collections;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;


using TaskInteraction;
using TaskNavigation.Behaviours;

using GeneratedCommon.Tasks;

using UnityEngine;

#endregion Using Directives

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceMissionPageModel))]
    public class AllianceMissionPage : PageViewBase<MainScene>, IDataContextType
    {
        #region Fields

        /// <summary>
        /// Its DataContext is replaced by each load, so it holds whichever mission or history model
        /// was loaded last.
        /// </summary>
        [SerializeField]
        private AllianceMissionView _allianceMissionView;

        #endregion Fields

        #region IDataContextType

        Type IDataContextType.DataContextType { get { return typeof(AllianceMissionPageModel); } }

        #endregion IDataContextType
        
        /// <summary>
        /// Null while DataContext is null; a DataContext of another type makes this cast throw.
        /// </summary>
        public AllianceMissionPageModel ViewModel { get { return (AllianceMissionPageModel)DataContext; } }

        #region Protected Methods
        private void OnStart()
        {
            DataContextChanged.Subscribe((dc) =>
            {
                if ((ViewModel == null))
                {
                    return;
                }
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "GroupModel":
                        break;
                    default:
                        break;
                }
            });

            if ((ViewModel != null))
            {

            }
        }

        #endregion Public Methods

        #region Private Methods

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // Every later wait on _allianceMissionView depends on this first load having set its
            // DataContext.
            yield return LoadMissionIterator(ct);
        }

        IEnumerator LoadMissionIterator(CancellationToken ct)
        {
            // The flag is passed as true here and as false for history loading.
            var vm = new AllianceMissionViewModel(ViewModel.GroupModel, true);
            yield return vm.LoadAsync(ct);
            // Assigned only after LoadAsync has finished, so the view binds to a loaded model.
            _allianceMissionView.DataContext = vm;
            yield return _allianceMissionView.AwaitMissionContentsInitialized;
        }

        public Task AwaitMissionHistorySelect(CancellationToken ct)
        {
            // The foreground is hidden by the step chained through OnSuccessWithTask after the
            // view's wait.
            return _allianceMissionView.AwaitMissionHistorySelect(ct).OnSuccessWithTask(() => FadeForegroundAsync(false));
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(AwaitReturnIterator(ct), null);
        }

        IEnumerator AwaitReturnIterator(CancellationToken ct)
        {
            // After AwaitMissionHistoryReturn the view holds a history model, so the mission model
            // is loaded again before waiting.
            if ((_allianceMissionView.ViewModel.IsMissionView == false))
            {
                yield return LoadMissionIterator(ct);
            }

            // Because FadeForegroundAsync sets alpha synchronously, the foreground is visible
            // before the view's wait begins.
            FadeForegroundAsync(true).FireAndForget();
            yield return _allianceMissionView.AwaitReturn(ct);
        }

        public Task AwaitMissionHistoryReturn(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(AwaitMissionHistoryReturnIterator(ct), null);
        }

        IEnumerator AwaitMissionHistoryReturnIterator(CancellationToken ct)
        {
            var vm = new AllianceMissionViewModel(ViewModel.GroupModel, false);
            yield return vm.LoadAsync(ct);
            _allianceMissionView.DataContext = vm;

            FadeForegroundAsync(true).FireAndForget();
            yield return _allianceMissionView.AwaitReturn(ct).OnSuccessWithTask(() => FadeForegroundAsync(false));
        }

        [SerializeField]
        private CanvasGroup _foregroundCanvasGroup;

        /// <summary>
        /// Shows or hides the page's foreground at once.
        /// </summary>
        private Task FadeForegroundAsync(bool visible)
        {
            _foregroundCanvasGroup.alpha = visible ? 1f : 0f;
            // Returning a completed task lets callers chain or ignore the call like any other
            // asynchronous step.
            return Task.CompletedTask;
        }

        #endregion Private Methods
    }
}
