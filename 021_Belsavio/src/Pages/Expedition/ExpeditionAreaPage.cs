/*
 * Drives the expedition area map page: it shows the area name and the list of area contents bound
 * to an ExpeditionAreaPageModel, and it positions and pages the horizontal scroll view. Binding
 * happens either when the data context changes or in OnStart if a model is already present; each
 * binding wires the buttons, list, scroll and tabs to that model. Paging buttons share one
 * CancellationTokenSource so a new move cancels a running fade, and FadeIterator hides the content
 * while the area group changes. Choosing a destination opens a dialog, and a confirmed choice
 * calls DepartAsync and then emits on _departed, which AwaitDeparted exposes to the caller.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Expedition
{
    [DataContextType(typeof(ExpeditionAreaPageModel))]
    public class ExpeditionAreaPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        const float DurationSeconds = 0.6f;

        public ExpeditionAreaPage()
        {
        }

        System.Type IDataContextType.DataContextType => typeof(ExpeditionAreaPageModel);

        public ExpeditionAreaPageModel ViewModel => (ExpeditionAreaPageModel)DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A change to a null context binds nothing, so the view keeps its last name and
                // list.
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetAreaName(ViewModel?.AreaName);
                SetAreaContentModels(ViewModel?.AreaContentModels);
            });

            // Only AreaName and AreaContentModels changes touch the view; the other listed
            // property names are matched and left as they are.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ExpeditionAreaPageModel.AreaName):
                        {
                            SetAreaName(ViewModel?.AreaName);
                            break;
                        }
                    case nameof(ExpeditionAreaPageModel.AreaContentModels):
                        {
                            SetAreaContentModels(ViewModel?.AreaContentModels);
                            break;
                        }
                    case nameof(ExpeditionAreaPageModel.ExpeditionAreaGroupMasterHolder):
                        {
                            break;
                        }
                    case nameof(ExpeditionAreaPageModel.CurrentFilterType):
                        {
                            break;
                        }
                    case nameof(ExpeditionAreaPageModel.VisitingAreaInfo):
                        {
                            break;
                        }
                }
            });

            // Covers a model set before OnStart ran, when DataContextChanged was not yet observed.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetAreaName(ViewModel?.AreaName);
                SetAreaContentModels(ViewModel?.AreaContentModels);
            }
        }

        [SerializeField]
        Text _titleText;
        [SerializeField]
        CommonButton _areaGroupSelectButton;
        [SerializeField]
        ScrollRect _scrollRect;
        [SerializeField]
        Selector _contentListView;
        [SerializeField]
        CommonButton _pagingLeftButton;
        [SerializeField]
        CommonButton _pagingRightButton;
        [SerializeField]
        CanvasGroup _pagingPrevGroup;
        [SerializeField]
        CanvasGroup _pagingNextGroup;
        [SerializeField]
        Animator _fadeAnimator;

        [SerializeField]
        List<CommonToggle> _tabToggles;
        [SerializeField]
        CommonButton _returnButton;
        /// <summary>
        /// Both tab accessors index _tabToggles directly, so the serialized list needs at least two
        /// entries, with Solo first and Multi second.
        /// </summary>
        CommonToggle SoloTab
        {
            get { return _tabToggles[0]; }
        }
        CommonToggle MultiTab
        {
            get { return _tabToggles[1]; }
        }

        /// <summary>
        /// A plain Rx Subject keeps no history, so a departure is only seen by AwaitDeparted calls
        /// already waiting when it is emitted.
        /// </summary>
        readonly Subject<ExpeditionDestinationDialogResult> _departed = new Subject<ExpeditionDestinationDialogResult>();
        IObservable<ExpeditionDestinationDialogResult> Departed => _departed;
        /// <summary>
        /// Shared by both paging directions; replacing it cancels the token the previous fade is
        /// still waiting on.
        /// </summary>
        CancellationTokenSource _cts;

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            // Set after OnStart so that, when a model is already bound, the Solo tab's IsOnChanged
            // subscription exists before the toggle is switched on.
            SoloTab.IsOn = true;
            _areaGroupSelectButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ExpeditionAreaPage.AreaGroupSelectButton;
            SoloTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ExpeditionAreaPage.Solo;
            MultiTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ExpeditionAreaPage.Multi;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Every subscription here is added to DataContextDisposables together with this model's
        /// other bindings, and the initial scroll placement starts without being awaited.
        /// </summary>
        void SetBindingThis(ExpeditionAreaPageModel pageModel)
        {
            DataContextDisposables.Add(_areaGroupSelectButton.Click.Subscribe(() => ShowExpeditionAreaSelectionDialogIterator(pageModel).StartCoroutine().FireAndForget()));
            DataContextDisposables.Add(_contentListView.SubscribeResult<Belsavio.DataModels.ExpeditionDestinationMaster>(
                x => ShowExpeditionDestinationDialogIterator(pageModel, x).StartCoroutine()));
            DataContextDisposables.Add(_scrollRect.OnValueChangedAsObservable().Subscribe(_ => UpdateScrollArrow(pageModel)));
            DataContextDisposables.Add(_pagingLeftButton.Click.Subscribe(_ => MovePreviousAreaIterator(pageModel).StartCoroutine().FireAndForget()));
            DataContextDisposables.Add(_pagingRightButton.Click.Subscribe(_ => MoveNextAreaIterator(pageModel).StartCoroutine().FireAndForget()));
            InitializeTab(SoloTab, pageModel, ExpeditionDestinationFilterType.Solo);
            InitializeTab(MultiTab, pageModel, ExpeditionDestinationFilterType.Multi);
            SetFirstViewPositionIterator(pageModel).StartCoroutine().FireAndForget();
        }

        /// <summary>
        /// Scrolls so the centering node of the visited area sits at the middle of the viewport,
        /// and does nothing when the visited area has no centering node. For example, with widths
        /// 1000, 1200 and 800 for indexes 0 to 2, visited index 1, node Layout.X 100 and a viewport
        /// 1000 wide: summed width 2200, minus half of 1200 gives 1600, plus 100 gives 1700, minus
        /// 500 gives 1200, so the content target is x = -1200.
        /// </summary>
        IEnumerator SetFirstViewPositionIterator(ExpeditionAreaPageModel pageModel)
        {
            if (pageModel.VisitingAreaInfo.CenteringTargetNodeMaster == null)
            {
                yield break;
            }

            // Widths are read only after every content model has reported its background loaded,
            // because BackgroundWidth feeds all the sums below.
            yield return Task.WhenAll(pageModel.AreaContentModels.Select(x => x.BackgroundObjectLoaded.ToFirstTask()));

            var targetAreaWidth = pageModel.AreaContentModels
                .OrderBy(x => x.Index)
                .Where(x => x.Index <= pageModel.VisitingAreaInfo.AreaIndex)
                .Sum(x => x.BackgroundWidth);
            var areaContentWidth = (pageModel.AreaContentModels.First(x => x.Index == pageModel.VisitingAreaInfo.AreaIndex)).BackgroundWidth;
            var pivot = areaContentWidth / 2;
            var actualPivot = targetAreaWidth - pivot;
            var screenPivot = _scrollRect.GetComponent<RectTransform>().sizeDelta.x / 2;
            var screenOffset = new Vector2(screenPivot, 0f);
            var targetPosition = new Vector2(actualPivot + pageModel.VisitingAreaInfo.CenteringTargetNodeMaster.Layout.X, 0) - screenOffset;
            var scrollRectWidth = pageModel.AreaContentModels.Sum(x => x.BackgroundWidth);
            // The range spans x from minus the total content width up to 0, and the negated target
            // is passed to its Clip.
            var range = Rect.MinMaxRect(-scrollRectWidth, 0f, 0f, 0f);
            _scrollRect.content.anchoredPosition = range.Clip(-targetPosition);
        }

        void InitializeTab(CommonToggle toggle, ExpeditionAreaPageModel model, ExpeditionDestinationFilterType type)
        {
            DataContextDisposables.Add(toggle.IsOnChanged.Subscribe(_ =>
            {
                model.ChangeTab(type);
            }));
        }

        void SetAreaName(string value)
        {
            _titleText.text = value;
        }

        void SetAreaContentModels(ExpeditionAreaContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        void UpdateScrollArrow(ExpeditionAreaPageModel pageModel)
        {
            // When the model hides the area change buttons, both groups go fully transparent but
            // their interactable state is left unchanged.
            if (!pageModel.IsDisplayAreaChangeButton)
            {
                _pagingPrevGroup.alpha = _pagingNextGroup.alpha = 0f;
                return;
            }

            // A single area shows both arrows at full alpha without touching their interactable
            // state.
            if (pageModel.AreaContentModels.Length == 1)
            {
                _pagingPrevGroup.alpha = _pagingNextGroup.alpha = 1f;
                return;
            }

            if (!_scrollRect.horizontal)
            {
                // 内容が1ページに収まらなければ、横方向にスクロールはしてしまうので、ここは通らない。
                return;
            }

            var scrollbar = _scrollRect.horizontalScrollbar;

            var width = _scrollRect.content.sizeDelta.x;
            // An empty content width hides and disables both arrows; it also keeps the division by
            // width below from running with zero.
            if (width == 0)
            {
                _pagingPrevGroup.alpha = 0f;
                _pagingNextGroup.alpha = 0f;
                SetCanvasGroupInteractable(_pagingPrevGroup, false);
                SetCanvasGroupInteractable(_pagingNextGroup, false);
                return;
            }

            // Scrollbarの位置は0~1で表現するので、それベースで見た左右の矢印ボタンアイコンの表示判定を行う。
            // スクロール位置を「指1本位」戻した状態になったら消すこととする。
            var rate = 20 / width;
            _pagingPrevGroup.alpha = 1f;
            _pagingNextGroup.alpha = 1f;
            SetCanvasGroupInteractable(_pagingPrevGroup, scrollbar.value < 0f + rate);
            SetCanvasGroupInteractable(_pagingNextGroup, scrollbar.value > 1f - rate);
        }

        void SetCanvasGroupInteractable(CanvasGroup group, bool interactable)
        {
            group.interactable = interactable;
            group.blocksRaycasts = interactable;
        }

        IEnumerator MovePreviousAreaIterator(ExpeditionAreaPageModel pageModel)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }

            _cts = new CancellationTokenSource();
            // The returned 1 ends up as horizontalNormalizedPosition, so after moving to the
            // previous group the view starts at its right end.
            yield return FadeIterator(pageModel, _cts.Token, () =>
            {
                pageModel.ExpeditionAreaGroupMasterHolder.MovePrevious();
                return 1;
            });
        }

        IEnumerator MoveNextAreaIterator(ExpeditionAreaPageModel pageModel)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }

            _cts = new CancellationTokenSource();
            // The returned 0 makes the view start at the left end of the next group.
            yield return FadeIterator(pageModel, _cts.Token, () =>
            {
                pageModel.ExpeditionAreaGroupMasterHolder.MoveNext();
                return 0;
            });
        }

        IEnumerator ShowExpeditionDestinationDialogIterator(
            ExpeditionAreaPageModel pageModel,
            Belsavio.DataModels.ExpeditionDestinationMaster master)
        {
            var model = new ExpeditionDestinationDialogModel(master, pageModel.ExpeditionAreaGroupMasterHolder.Item, NavigationToken);
            // The dialog model's first result or error is captured here so it can be read after
            // the dialog closes.
            var tcs = new TaskCompletionSource<ExpeditionDestinationDialogResult>();
            model.Subscribe(x =>
            {
                tcs.SetResult(x);
            }, x =>
            {
                tcs.SetException(x);
            });

            yield return this.ShowDialogModel(model);

            var task = tcs.Task;
            // If the dialog closed without the model producing anything, nothing departs.
            if (!task.IsCompleted)
            {
                yield break;
            }

            var result = task.Result;
            // Only a confirmed choice departs and is passed on to AwaitDeparted; any other result is
            // ignored.
            if (result.DialogResult != ExpeditionDestinationDialogResult.Result.Determine)
            {
                yield break;
            }

            // The result is emitted only after DepartAsync has been waited on.
            yield return pageModel.DepartAsync(result.MasterId, result.IsInstantly);
            _departed.OnNext(result);
        }

        IEnumerator ShowExpeditionAreaSelectionDialogIterator(ExpeditionAreaPageModel pageModel)
        {
            var model = new ExpeditionAreaGroupSelectionDialogModel();
            // Only a Select result changes the area group; errors from the dialog model are
            // dropped by the empty handler.
            model.Subscribe(x =>
            {
                if (x.Result != ExpeditionAreaGroupSelectionDialogModel.ReturnMode.Select)
                {
                    return;
                }

                pageModel.ChangeAreaGroup(x.AreaGroupMaster);
            }, ex => { });
            yield return this.ShowDialogModel(model);
        }

        /// <summary>
        /// Plays the Show state to cover the content, runs the action while it is covered, waits
        /// for the current ViewModel's backgrounds to load, sets the scroll position to the
        /// action's return value and then plays Hide. Each wait uses ct, so a newer paging request
        /// cancels it.
        /// </summary>
        IEnumerator FadeIterator(ExpeditionAreaPageModel pageModel, CancellationToken ct, Func<int> action)
        {
            var trigger = _fadeAnimator.GetBehaviour<ObservableStateMachineTrigger>();
            _fadeAnimator.SetTrigger("Show");
            // Waiting for the exit of the Show state ensures the area group changes only while the
            // content is hidden.
            yield return trigger.OnStateExitAsObservable().Where(x => x.StateInfo.IsName("Show")).ToFirstTask(ct);
            int index = 0;
            if(action != null)
                index = action();

            yield return Task.WhenAll(ViewModel.AreaContentModels.Select(x => x.BackgroundObjectLoaded.ToFirstTask(ct)));
            _scrollRect.horizontalNormalizedPosition = index;
            _fadeAnimator.SetTrigger("Hide");
            yield return trigger.OnStateExitAsObservable().Where(x => x.StateInfo.IsName("Hide")).ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first click on the return button after the call.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<ExpeditionDestinationDialogResult> AwaitDeparted(CancellationToken ct)
        {
            return Departed.ToFirstTask(ct);
        }
    }
}
