/*
 * Lists valiants for selection, grouped by friendship story group under up to three tabs. OnStart
 * binds the view model to the title, content list and scroll position, and it wires item clicks
 * and the movie button. InitializeIterator loads the view model, switches on the tab of the
 * selected group, then sets up each tab's visibility, label, unread badge and change handler.
 * Clicking an unlocked item sends its template id to callers of AwaitItemClicked. Clicking a
 * locked item opens an unlock info dialog, which can lead to a drama scene. Dispose writes the
 * scroll position back to the view model.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Common.Drama;
using GeneratedCommon.Tasks;
using GeneratedCommon.Rts;
using Belsavio.Pages;
using Belsavio.Controls;
using Belsavio.Common;
using TaskNavigation.Behaviours;
using UnityEngine;
using System.Collections.Generic;
using System.Reactive.Subjects;
using UnityEngine.UI;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(IValiantSelectionPageModel))]
    public class ValiantSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IPageName, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        #region inspector

        [SerializeField] private
        Text _titleText;

        [SerializeField] private
        CommonButton _movieButton;

        [SerializeField] private
        CommonButton _unlockButton;

        [SerializeField] private
        Selector _contentListView;

        [SerializeField] private
        ScrollRectManager _scrollManager;

        [SerializeField] private
        List<CommonToggle> _tabToggles;

        [SerializeField] private
        CommonButton _returnButton;

        #endregion

        #region internal

        /// <summary>
        /// Maps tab index to group type: _tabToggles[i] belongs to _groupTabIndex[i].
        /// InitializeToggles reads this array by toggle index, so more than three toggles throw
        /// IndexOutOfRangeException. A group missing from the array gives index -1 in GetGroupTab.
        /// </summary>
        private static readonly ValiantFriendshipPointStoryGroupType[] _groupTabIndex = new[]{
            ValiantFriendshipPointStoryGroupType.First,
            ValiantFriendshipPointStoryGroupType.Second,
            ValiantFriendshipPointStoryGroupType.Special
        };
        #endregion

        #region property

        Type IDataContextType.DataContextType
        {
            get { return typeof(IValiantSelectionPageModel); }
        }

        public IValiantSelectionPageModel ViewModel
        {
            get { return (IValiantSelectionPageModel)DataContext; }
        }

        /// <summary>
        /// Null while there is no view model; used to build scene names and passed to the unlock
        /// dialog.
        /// </summary>
        public string PageName
        {
            get { return ViewModel?.PageName; }
        }

        #endregion

        #region event

        /// <summary>
        /// Receives template ids of clicked unlocked items. A Subject keeps no history, so a click
        /// raised while nothing is subscribed is not delivered later.
        /// </summary>
        private Subject<int> _awaitValiantClickSource = new Subject<int>();

        #endregion

        #region function

        private void OnStart()
        {
            // ビューモデルが変わったとき
            DataContextChanged.Subscribe(dc =>
            {
                // A null view model is skipped so that SetBindingThis and the setters get a live
                // model.
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
            });

            // このビューモデルのプロパティがかわったとき
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Title):
                        SetTitle(ViewModel?.Title);
                        break;
                    case nameof(ViewModel.ContentModels):
                        SetContentModels(ViewModel?.ContentModels);
                        break;
                    // SelectionMode changes are ignored here; movie button visibility is set only
                    // in SetBindingThis.
                    case nameof(ViewModel.SelectionMode):
                        break;
                    case nameof(ViewModel.ViewPosition):
                        SetViewPosition(ViewModel?.ViewPosition);
                        break;
                }
            });

            // ビューモデルに値が入っていたら
            if (ViewModel != null)
            {
                // Applies a view model already present when OnStart runs; subscriptions are added
                // to DataContextDisposables.
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetContentModels(ViewModel?.ContentModels);
                SetViewPosition(ViewModel?.ViewPosition);
            }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            yield return ViewModel.LoadAsync();
            // The selected tab is switched on before InitializeToggles adds its IsOnChanged
            // handlers.
            GetGroupTab(ViewModel.SelectedGroupType).IsOn = true;
            InitializeToggles(ViewModel);
        }

        protected override void StartInternal()
        {
            // Unlike the other Start overrides in this document, base.StartInternal is not called
            // here.
            OnStart();

            _movieButton.Label = ScriptLocalization.TermDefinition_ValiantSelectionPage.Movie;
            _unlockButton.Label = ScriptLocalization.TermDefinition_ValiantSelectionView.ValiantUnlock;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Each call adds new click subscriptions to DataContextDisposables. Every item click plays
        /// the small OK sound first. The movie button is shown only in Story selection mode.
        /// </summary>
        private void SetBindingThis(IValiantSelectionPageModel value)
        {
            DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe<ValiantSelectionContentModel>(model =>
            {
                this.Play(SoundEffectNames.OkSmall).FireAndForget();
                if (model.IsUnlocked)
                {
                    //subjectキューに積む
                    _awaitValiantClickSource.OnNext(model.TemplateId);
                }
                else
                {
                    // Uses the view model captured when the binding was made, not the one current
                    // at click time.
                    ShowUnlockInfoDialogAsync(value, model).FireAndForget();
                }
            }));

            // 映像ボタン
            _movieButton.gameObject.SetActive(value.SelectionMode == ValiantSelectionMode.Story);
            DataContextDisposables.Add(_movieButton.Click.Subscribe(_ =>
            {
                // Runs the movie dialog as a coroutine and does not wait for its outcome.
                TaskHelper.StartCoroutine(
                    ShowValiantMovieSelectionDialogIterator()
                ).FireAndForget();
            }));
        }

        private IEnumerator ShowValiantMovieSelectionDialogIterator()
        {
            // The dialog lists the view model's ValiantTemplateMasters and is shown through the
            // DramaManager from the data bag, with a stopwatch tied to CancelOnUnsubscribed.
            var dialogModel = new ValiantMovieSelectionDialogModel(ViewModel.ValiantTemplateMasters);
            
            var manager = this.GetDataBagValue<DramaManager>();
            yield return manager.ShowDialog(
                "ValiantMovieSelectionDialog", 
                dialogModel, 
                StopWatch.ThreadSafeStopWatch.Create(CancelOnUnsubscribed)
            );
        }

        private void SetTitle(string value)
        {
            _titleText.text = value;
        }

        private void SetContentModels(IEnumerable<ValiantSelectionContentModel> value)
        {
            _contentListView.DataContext = value;
        }

        private void SetViewPosition(float? value)
        {
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        private void SetBadge(CommonToggle toggle, int count)
        {
            // Looks for the badge among the toggle's children; a toggle with no badge is left
            // unchanged.
            var badge = toggle.GetComponentInChildren<CommonBadge>();
            if (badge != null)
            {
                badge.SetData(count);
            }
        }

        public void Dispose()
        {
            // Saves the scroll position so that a later SetViewPosition can restore it.
            if (ViewModel != null)
            {
                ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
            }
        }

        private void InitializeToggles(IValiantSelectionPageModel vm)
        {
            for (int i = 0; i < _tabToggles.Count; i++)
            {
                var toggle = _tabToggles[i];
                var groupType = _groupTabIndex[i];

                // A tab is shown only if at least one visible master belongs to its group. Hidden
                // tabs get no label, badge or handler.
                toggle.IsVisible = vm.VisibleMasters
                    .Any(x => x.TemplateMaster.StoryGroupType == groupType);

                if (toggle.IsVisible)
                {
                    var text = groupType.Term();
                
                    toggle.Label = text;
                    SetBadge(toggle, vm.GroupUnreadCounts[groupType]);

                    DataContextDisposables.Add(toggle.IsOnChanged
                        .Subscribe(isOn => ChangeTab(vm, groupType, isOn)));
                }
            }
        }

        private CommonToggle GetGroupTab(ValiantFriendshipPointStoryGroupType group)
        {
            // Finds the toggle by the group's position in _groupTabIndex.
            var index = Array.IndexOf(_groupTabIndex, group);
            return _tabToggles[index];
        }
        
        /// <summary>
        /// Acts only when a tab is switched on. It scrolls to the top (1 is the top of a vertical
        /// normalized position), clears the saved position, sets and invalidates the selected
        /// group, then changes the drama scene. Example: page name P with group Special gives scene
        /// "P_Special".
        /// </summary>
        private void ChangeTab(IValiantSelectionPageModel vm, ValiantFriendshipPointStoryGroupType type, bool isOn)
        {
            if (isOn)
            {
                SetViewPosition(1);
                vm.ViewPosition = null;

                vm.SelectedGroupType = type;
                vm.Invalidate();

                var sceneName = string.Format("{0}_{1}", PageName, Enum.GetName(typeof(ValiantFriendshipPointStoryGroupType), type));
                this.GetDataBagValue<DramaManager>().ChangeScene(sceneName);
            }
        }

        private Task ShowUnlockInfoDialogAsync(
            IValiantSelectionPageModel vm,
            ValiantSelectionContentModel model)
        {
            // The coroutine and its wait both use CancelOnUnsubscribed, so the dialog flow stops
            // when the page unsubscribes.
            return TaskHelper.StartCoroutine(
                ShowUnlockInfoDialogIterator(vm, model, CancelOnUnsubscribed),
                CancelOnUnsubscribed
            );
        }
        
        private IEnumerator ShowUnlockInfoDialogIterator(
            IValiantSelectionPageModel vm,
            ValiantSelectionContentModel model,
            CancellationToken ct)
        {
            // The dialog gets the clicked model plus the view model's Id, GroupType and the page
            // name.
            var dialog = new ValiantUnlockInfoDialogModel(model, vm.Id, vm.GroupType, PageName);
            var task = this.GetDataBagValue<DramaManager>().ShowDialog(
                "ValiantUnlockInfoDialog",
                dialog,
                StopWatch.ThreadSafeStopWatch.Create(ct)
            );

            yield return task;

            // Only a CenterMove result leads anywhere. In PREVIEW state the flavor text dialog is
            // shown instead of the citadel exchange drama; any other result just ends.
            if (task.Result == ValiantUnlockInfoDialogModel.DialogResult.CenterMove)
            {
                if (this.GetDataBagValue<DramaManager>().State == RuntimeState.PREVIEW)
                {
                    yield return (this as IDialogUser).ShowDialogueDialog("FlavorTextDialog");
                    yield break;
                }

                var id = DramaAssetPath.GetCitadelMenuExchangeDramaId();
                yield return this.GetDataBagValue<DramaManager>().ShowDramaScene(id);
                yield break;
            }
        }

        public Task<int> AwaitItemClicked(CancellationToken ct)
        {
            // Resolves with the template id of the next unlocked item clicked after this call, or
            // can be cancelled through ct.
            return _awaitValiantClickSource.ToFirstTask(ct);
        }

        public Task AwaitValiantShopClick(CancellationToken ct)
        {
            // Completes on the first unlock button click.
            return _unlockButton.Click.ToFirstTask(ct);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first return click; no sound is set here.
            return _returnButton.Click.ToFirstTask(ct);
        }
        
        #endregion
    }
}
