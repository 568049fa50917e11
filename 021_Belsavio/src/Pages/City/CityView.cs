/*
 * Drives the city page: a scrollable, zoomable map whose building, walker and bonus-sneaker list
 * views are filled from a CityViewModel, and whose taps turn into dialogs, scrolls, building moves
 * and navigation events. SetData pushes each bound property into its child control and then calls
 * OnDataInitialized, which wires subscriptions into DataContextDisposables; SourcePropertyChanged
 * later re-pushes single properties by name. A building tap either opens a creation or menu dialog
 * or runs a popup's menu result directly, and ExecuteBuildingMenuResultIterator maps the chosen
 * CityMenuResultType to a view-model call or to one of the navigation subjects the page exposes.
 * Scroll geometry is computed in AwakeInternal into two static fields that ScrollAsync passes on
 * to bound the movement. The move-mode flag is set only by MoveBuildingAsync, and while it is set
 * the building and townsperson tap handlers return at once.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using UniRx.Triggers;
using System.Threading;
using UnityEngine;
using Belsavio.DataModels;
using Belsavio.Platforms;
using Belsavio.ResourceModel;
using Belsavio;
using Belsavio.Common;
using Belsavio.Common.Drama;
using Belsavio.Common.Job;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Field;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.City;
using Belsavio.Pages.Field;
using Belsavio.Pages.Mission;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.Support.Unity;
using WelneLio.UI;
using WelneLio.UI.Controls;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using GeneratedCommon.RtsClient;
using TaskStateMachine;
using TaskInteraction;
using SystemAsync;
namespace Belsavio.Pages.City
{
    /// <summary>
    /// シティ画面のページ View
    /// </summary>
    [DataContextType(typeof(Belsavio.Pages.City.CityViewModel))]
    public partial class CityView : WelneLio.UI.Controls.CommonView, WelneLio.UI.Controls.IComposite, Belsavio.Controls.ICommonSuppressibleDialogUser, WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer, Belsavio.ResourceModel.IAudioConsumer, Belsavio.Controls.IConsumableDialogUser, Belsavio.Dialog.IDialogUser, global::IGoldConsumptionDialogUser, Belsavio.Dialog.IValiantLevelupConfirmDialogUser
    {
        /// <summary>
        /// Passed to both the scale reset and the scroll animation in GetScrollTasks, so the two
        /// animations share one length; its unit is whatever UpdateScaleAsync and ScrollAsync
        /// expect.
        /// </summary>
        private const int ScrollDuration = 500;
        
        #pragma warning disable 649
        /// <summary>
        /// Its content's anchoredPosition is the city view position. AwakeInternal zeroes its wheel
        /// sensitivity, and its potential-drag trigger feeds PageDragStarted.
        /// </summary>
        [SerializeField]
        private UnityEngine.UI.ScrollRect _scrollRect;
        
        /// <summary>
        /// Zoom controller; GetScrollTasks returns it to scale 1 before a scroll, and
        /// OnDataInitialized turns scale changes off during the single-player tutorial.
        /// </summary>
        [SerializeField]
        private Belsavio.BackgroundCameraScaler _scaler;
        
        [SerializeField]
        private Belsavio.Pages.BackgroundCanvasContent _backgroundCanvasContent;
        
        /// <summary>
        /// Parent that receives the instantiated ground prefab in StartIterator.
        /// </summary>
        [SerializeField]
        private UnityEngine.GameObject _cityGroundRoot;
        
        /// <summary>
        /// Receives every CityObjectContent found inside the ground prefab, moved out of the ground
        /// hierarchy once the prefab is created.
        /// </summary>
        [SerializeField]
        private UnityEngine.GameObject _cityObjectsRoot;
        
        /// <summary>
        /// 都市構造物部分のリスト。
        /// </summary>
        [SerializeField]
        private Belsavio.ListView _buildingListView;
        
        /// <summary>
        /// Townsperson list filled from Walkers; its item clicks go to ShowCityNpcMessageAsync.
        /// </summary>
        [SerializeField]
        private Belsavio.ListView _walkerListView;
        
        /// <summary>
        /// Filled from BonusSneakers; its item clicks also go to ShowCityNpcMessageAsync, and a
        /// BonusSneakers change resets both orderers.
        /// </summary>
        [SerializeField]
        private Belsavio.ListView _bonusSneakerListView;
        
        /// <summary>
        /// 都市構造物部分の Orderer
        /// </summary>
        [SerializeField]
        private WelneLio.UI.Controls.OrdererBehaviour _buildingLayer;
        
        /// <summary>
        /// オーバーレイ部分の Orderer
        /// </summary>
        [SerializeField]
        private WelneLio.UI.Controls.OrdererBehaviour _overlayLayer;
        
        /// <summary>
        /// Receives the bound JobLayoutViewModel as its DataContext.
        /// </summary>
        [SerializeField]
        private Belsavio.Common.Job.JobLayout _jobLayout;
        
        /// <summary>
        /// Shows the recommended quest's outline, or an empty string when no quest is bound.
        /// </summary>
        [SerializeField]
        private global::ScrollText _recommendedQuestScrollText;
        
        [SerializeField]
        private UnityEngine.UI.Text _recommendedQuestLabelText;
        
        /// <summary>
        /// Each click emits PlayerMission on NavigateToQuest.
        /// </summary>
        [SerializeField]
        private Belsavio.CommonButton _questButton;
        
        /// <summary>
        /// Shows the bound PlayerMissionCompletedCount.
        /// </summary>
        [SerializeField]
        private Belsavio.CommonBadge _playerMissionBadge;
        
        /// <summary>
        /// Shows the bound MissionCompletedSummaryCount.
        /// </summary>
        [SerializeField]
        private Belsavio.CommonBadge _missionSummaryBadge;
        
        /// <summary>
        /// Visibility comes from QuestHintButtonEnabled and IsHintHidden, its animator's IsRemind
        /// flag from the building job count, and a click plays an on-tap help drama.
        /// </summary>
        [SerializeField]
        private Belsavio.CommonButton _questHintButton;
        
        /// <summary>
        /// Gets the view model's SideMenuModel as DataContext; its results are forwarded into
        /// _sideMenuResult.
        /// </summary>
        [SerializeField]
        private Belsavio.Pages.SideMenuView _sideMenu;
        
        /// <summary>
        /// 左下のメニューとかイベントリストとか いちいちそれぞれやるの面倒なので
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<UnityEngine.CanvasGroup> _menuPanels;
        #pragma warning restore 649
        
        #pragma warning disable 169
        /// <summary>
        /// Every Image under the ground root, captured in StartIterator before the city objects are
        /// moved away; WarState tints them and skips null entries.
        /// </summary>
        private UnityEngine.UI.Image[] _groundImages;
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Set only after the ground prefab is created, so StartIterator loads and instantiates the
        /// ground at most once per view instance.
        /// </summary>
        private bool _groundInitialized;
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Backs SideMenuResult. It carries both side menu choices and the watchtower tracking
        /// results produced in ExecuteBuildingMenuResultIterator.
        /// </summary>
        private Subject<Belsavio.Pages.SideMenuResult> _sideMenuResult = new Subject<SideMenuResult>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// カメラ中央から見たスクロールビューの中央位置表現。
        /// </summary>
        private static UnityEngine.Vector2 _scrollOffset;
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// スクロールビューが可動できる離れたオフセットの範囲。
        /// </summary>
        private static UnityEngine.Rect _scrollRange;
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// 都市構造物の <see cref="Belsavio.Pages.City.CityBuildingContentModel"/> の移動モード下でタップしたかどうか。
        /// 移動モード中は通常の移動モード外のタップ時の挙動を抑制する。
        /// </summary>
        private bool _isMoveMode;
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Gets a value when <see cref="_isMoveMode"/> is changed.
        /// </summary>
        private Subject<bool> _moveModeChanged = new Subject<bool>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Created lazily by MenuCloseForced and null until then, which is why CloseBuildingDialogs
        /// and ScrollAsync emit on it only when it exists.
        /// </summary>
        private Subject<Null> _menuCloseForced;
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Backs Navigate; carries page names such as "Research" or "Prison" picked in
        /// ExecuteBuildingMenuResultIterator.
        /// </summary>
        private Subject<string> _navigate = new Subject<string>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Backs NavigateToHospital with the healing type chosen from a building menu.
        /// </summary>
        private Subject<Belsavio.DataModels.HealingType> _navigateToHospital = new Subject<HealingType>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Backs NavigateToAllianceOperation with the operation type chosen from a building menu.
        /// </summary>
        private Subject<Belsavio.Pages.AllianceOperation.OperationType> _navigateToAllianceOperation = new Subject<Belsavio.Pages.AllianceOperation.OperationType>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Backs NavigateToSoldierCreation with offense or defense from a building menu.
        /// </summary>
        private Subject<Belsavio.DataModels.SoldierType> _navigateToSoldierCreation = new Subject<SoldierType>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Backs NavigateToQuest; fed by the quest button and by the gallery quest menu entry.
        /// </summary>
        private Subject<Belsavio.Pages.Mission.MissionType> _navigateToQuest = new Subject<Belsavio.Pages.Mission.MissionType>();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// Token source of the open creation dialog. It starts as a fresh source;
        /// InitializeCreationDialog cancels it and sets it to null, and ShowCreationDialogIterator
        /// replaces it with one linked to the caller's token.
        /// </summary>
        private CancellationTokenSource _creationDialogCts = new CancellationTokenSource();
        #pragma warning restore 169
        
        #pragma warning disable 169
        /// <summary>
        /// The running townsperson reaction. It starts completed so the first tap is accepted;
        /// while it runs, ShowCityNpcMessageAsync hands it back instead of starting another.
        /// </summary>
        private Task _cityNpcReactionTask = Task.CompletedTask;
        #pragma warning restore 169
        
        System.Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                // Reports the same view-model type as the DataContextType attribute on the class.
                return typeof(Belsavio.Pages.City.CityViewModel);
            }
        }
        
        /// <summary> スケーラー </summary>
        public Belsavio.BackgroundCameraScaler Scaler
        {
            get
            {
                return this._scaler;
            }
        }
        
        public Belsavio.Pages.BackgroundCanvasContent BackgroundCanvasContent
        {
            get
            {
                return this._backgroundCanvasContent;
            }
        }
        
        /// <summary>
        /// ドラッグを開始したらイベントを発行
        /// </summary>
        public IObservable<Null> PageDragStarted
        {
            get
            {
                // Each read builds a fresh observable over the scroll rect's potential-drag
                // trigger, so every subscriber gets its own subscription; values are mapped to
                // null because only the event itself matters.
                var observable = this._scrollRect.OnInitializePotentialDragAsObservable();
                var selectMany = observable.Select(_ => null as Null);
                return selectMany;
            }
        }
        
        /// <summary>
        /// Computes the static scroll geometry shared by all CityView instances from the screen
        /// size and the sizes of the scroll view and its content, then places the content at the
        /// default view position. Example: screen (1000, 600), scroll view height 200 and content
        /// (3000, 2000) give an adjusting amount of (1000, 800), _scrollOffset (500, 400), and a
        /// _scrollRange spanning x from -2000 to 0 and y from -1200 to 0.
        /// </summary>
        protected override void AwakeInternal()
        {
            base.AwakeInternal();
            // With zero sensitivity, mouse wheel and trackpad scroll events no longer move the
            // content.
            this._scrollRect.scrollSensitivity = 0.0f;
            var scrollView = this._scrollRect.GetComponent<RectTransform>();
            var offsetAdjustingAmount = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<IScreenSetting>(this).ScreenSize;
            // The scroll view's height is added to y only, so only the vertical slack shrinks by
            // that height.
            offsetAdjustingAmount.y += scrollView.sizeDelta.y;
            _scrollOffset = offsetAdjustingAmount / 2;
            var halfRange = this._scrollRect.content.sizeDelta - offsetAdjustingAmount;
            // The negated amounts form the rectangle's origin and the positive amounts its size,
            // so each axis runs from the negative amount up to zero.
            _scrollRange = new Rect(-halfRange.x, -halfRange.y, halfRange.x, halfRange.y);
            this.SetScrollbarValue(CityGroupModel.DefaultViewPosition);
        }
        
        protected override void StartInternal()
        {
            base.StartInternal();
            this._questButton.Name = "CityViewQuestButton";
            this._questHintButton.Name = "CityViewQuestHintButton";
        }
        
        protected override Task StartAsync(CancellationToken ct)
        {
            // Runs StartIterator as a coroutine wrapped in a Task.
            return TaskHelper.StartCoroutine(this.StartIterator(ct));
        }
        
        /// <summary>
        /// Loads the city ground prefab on the first start only. Cancellation is checked after the
        /// load and before anything is created, so a cancelled start leaves _groundInitialized
        /// false and a later start loads again.
        /// </summary>
        private System.Collections.IEnumerator StartIterator(CancellationToken ct)
        {
            if (!this._groundInitialized)
            {
                var tLoadBackground = this.GetAssetManager().GetCityGroundPrefabAsync();
                yield return tLoadBackground;
                ct.ThrowIfCancellationRequested();
                tLoadBackground.Result.Create(this._cityGroundRoot);
                // Images are collected while the city objects are still under the ground root, so
                // images inside those objects are tinted by WarState as well.
                this._groundImages = this._cityGroundRoot.GetComponentsInChildren<UnityEngine.UI.Image>();
                var objectContents = this._cityGroundRoot.GetComponentsInChildren<CityObjectContent>();
                // Moves each CityObjectContent under _cityObjectsRoot; the one-argument SetParent
                // keeps their world positions.
                for (int lPos = 0; lPos < objectContents.Length; lPos++)
                {
                    var content = objectContents[lPos];
                    content.transform.SetParent(this._cityObjectsRoot.transform);
                }
                this._groundInitialized = true;
            }
        }
        
        protected override void OnInitialized(CancellationToken ct)
        {
            // Publishes the overlay layer's RectTransform in the main scene's data bag under the
            // key of the building list's SimpleMoveLayerParentBehaviour; OnDestroyInternal sets
            // the same key back to null.
            this.SaveOverlayLayerToMainDataBag();
        }
        
        /// <summary>
        /// シティの構造物
        /// </summary>
        [BindingProperty("Buildings")]
        public System.Collections.Generic.IEnumerable<Belsavio.Pages.City.CityBuildingContentModel> Buildings
        {
            set
            {
                // Materialises the sequence into an array for the list view.
                this._buildingListView.DataContext = value.ToArray();
            }
        }
        
        [BindingProperty("Quest")]
        public Belsavio.DataModels.MainQuest Quest
        {
            set
            {
                // A null quest clears the scrolling text.
                this._recommendedQuestScrollText.SetText(value != null ? value.Quest.Outline : string.Empty);
            }
        }
        
        [BindingProperty("QuestHintButtonEnabled")]
        public bool QuestHintButtonEnabled
        {
            set
            {
                // The button shows when the bound flag is true or the drama manager has a hint
                // drama; during initialization OnDataInitialized then sets visibility from
                // IsHintHidden, so that later call decides the first state.
                var hasHintDrama = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<DramaManager>(this).IsHintDramaFound;
                this._questHintButton.gameObject.SetActive((value || hasHintDrama));
            }
        }
        
        [BindingProperty("ViewPosition")]
        public UnityEngine.Vector2 ViewPosition
        {
            get
            {
                return this.GetViewPosition();
            }
            set
            {
                // A zero vector means no saved position: (0, 0) shows
                // CityGroupModel.DefaultViewPosition, while (-300, -200) is applied to the content
                // as is.
                if (value != UnityEngine.Vector2.zero)
                {
                    this.SetScrollbarValue(value);
                }
                else
                {
                    this.SetScrollbarValue(CityGroupModel.DefaultViewPosition);
                }
            }
        }
        
        [BindingProperty("JobLayoutViewModel")]
        public Belsavio.Common.Job.JobLayoutViewModel JobLayoutViewModel
        {
            set
            {
                this._jobLayout.DataContext = value;
            }
        }
        
        [BindingProperty("MissionCompletedSummaryCount")]
        public int MissionCompletedSummaryCount
        {
            set
            {
                this._missionSummaryBadge.SetData(value);
            }
        }
        
        [BindingProperty("PlayerMissionCompletedCount")]
        public int PlayerMissionCompletedCount
        {
            set
            {
                this._playerMissionBadge.SetData(value);
            }
        }
        
        [BindingProperty("WarState")]
        public WarAnimationState WarState
        {
            set
            {
                // Returns without tinting when the view compares equal to null.
                if (this == null)
                {
                    return;
                }
                // None restores plain white; any other state gives every non-null ground image the
                // same darker tint (234, 221, 221).
                var images = this._groundImages.Where((x => x != null));
                System.Collections.Generic.IEnumerable<UnityEngine.UI.Image> enumerable = images;
                System.Collections.Generic.IEnumerator<UnityEngine.UI.Image> enumerator = enumerable.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var i = enumerator.Current;
                        i.color = value == WarAnimationState.None ? new UnityEngine.Color32(255, 255, 255, 255) : new UnityEngine.Color32(234, 221, 221, 255);
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
        }
        
        protected override Task OnDataContextChangedAsync(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(this.OnDataContextChangedIterator(ct));
        }
        
        /// <summary>
        /// Waits for the base handling, then for the first BuildingObjectLoaded signal of every
        /// building content, so the data-context change completes only after the building objects
        /// are loaded. Items without a CityBuildingContentBase are skipped. The token is merged
        /// with CancelOnDestroy so destroying the view also ends the wait, and the merged source is
        /// cancelled at the end to release it.
        /// </summary>
        private System.Collections.IEnumerator OnDataContextChangedIterator(CancellationToken ct)
        {
            yield return base.OnDataContextChangedAsync(ct);
            var mergedCts = ct.Merge(this.CancelOnDestroy);
            var mergedCt = mergedCts.Token;
            mergedCt.ThrowIfCancellationRequested();
            var tLoadBuildings = Task.WhenAll(this._buildingListView.Items.Select(x => x.GetComponent<CityBuildingContentBase>()).Where((x => x != null)).Select((x => x.BuildingObjectLoaded.ToFirstTask(mergedCt))).ToArray());
            // Yields only when some building is still loading.
            if (!tLoadBuildings.IsCompleted)
            {
                yield return tLoadBuildings;
            }
            mergedCts.Cancel();
        }
        
        /// <summary>
        /// Runs after every bound property has been pushed. Each subscription goes into
        /// DataContextDisposables, and the last entry clears both orderer layers when that
        /// collection is disposed.
        /// </summary>
        private void OnDataInitialized(Belsavio.Pages.City.CityViewModel data)
        {
            this._scaler.IsScaleChangeEnabled = (!data.IsSinglePlayerTutorial);
            this._recommendedQuestLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_CityView.Recommendation;
            this._questButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Mission;
            this._questHintButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Hint;
            // IsRemind tracks the building job count now and on every change of the job list.
            this.DataContextDisposables.Add(data.BuildingJobs.Changed.Subscribe((x => this.EnableHintButtonAnimation(data.BuildingJobs.Items.Count()))));
            this.EnableHintButtonAnimation(data.BuildingJobs.Items.Count());
            // Menu panels are hidden and shown through HideOnDialogShown, which also receives the
            // move-mode stream.
            this.DataContextDisposables.Add(this.HideOnDialogShown(this._menuPanels, this._moveModeChanged));
            this._sideMenu.DataContext = data.SideMenuModel;
            // Only a BonusSneakers change reorders the layers.
            this.DataContextDisposables.Add((data as System.ComponentModel.INotifyPropertyChanged).PropertyChangedAsObservable().Where((x => x.PropertyName == "BonusSneakers")).Subscribe(_ =>
            {
                this.ResetOrderers();
            }));
            // The help drama plays only when the drama manager returns a session; only then is the
            // hint count incremented and sent to analytics.
            this.DataContextDisposables.Add(this._questHintButton.Click.Subscribe(_ =>
            {
                var dramaManager = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<DramaManager>(this);
                var drama = new DramaTriggerOnTapHelp();
                var token = Belsavio.Controls.CompositeExtensions.GetNavigationToken(this);
                var session = dramaManager.GetAvailableDrama(drama, token, true);
                if (session != null)
                {
                    data.IncrementHintCount();
                    AnalyticsController.TrackHintCount(data.HintCount);
                    dramaManager.PlayDramaAsync(session, drama, token).FireAndForget();
                }
            }));
            // Overrides the visibility set by QuestHintButtonEnabled just before in SetData.
            this._questHintButton.gameObject.SetActive(!data.IsHintHidden);
            // Resets the orderers once more one frame after initialization.
            TaskHelper.DelayFrame(1).Fire(_ =>
            {
                this.ResetOrderers();
            });
            // Captured once here and shared by the tap handlers below.
            var navigationToken = Belsavio.Controls.CompositeExtensions.GetNavigationToken(this);
            this.DataContextDisposables.Add(this._sideMenu.SideMenu.Subscribe(t => this._sideMenuResult.OnNext(t)));
            // A tap without popup state scrolls to the building. Every tap also reaches
            // OnPlaceClickedAsync further down, so a plain tap both scrolls and opens a dialog.
            this.DataContextDisposables.Add(this.PlaceClicked.Where(x => !x.PopupState.HasValue).Subscribe((x =>
            {
                var vm = x.ViewModel;
                var position = vm.Position;
                this.ScrollAsync(position, navigationToken).FireAndForget();
            })));
            this.DataContextDisposables.Add(this._walkerListView.ItemClicked.Subscribe(args =>
            {
                this.ShowCityNpcMessageAsync(args, navigationToken).FireAndForget();
            }));
            this.DataContextDisposables.Add(this._bonusSneakerListView.ItemClicked.Subscribe(args =>
            {
                this.ShowCityNpcMessageAsync(args, navigationToken).FireAndForget();
            }));
            this.DataContextDisposables.Add(this._questButton.Click.Subscribe((_ => this._navigateToQuest.OnNext(Belsavio.Pages.Mission.MissionType.PlayerMission))));
            this.DataContextDisposables.Add(this.PlaceClicked.Subscribe((x =>
            {
                this.OnPlaceClickedAsync(x).FireAndForget();
            })));
            // Clearing the layers runs when DataContextDisposables is disposed.
            this.DataContextDisposables.Add(() =>
            {
                this._buildingLayer.Clear();
                this._overlayLayer.Clear();
            });
        }
        
        /// <summary> 移動モード中にオーダーが変更されると表示がおかしくなることがあるためアラームが終わったタイミング等で呼び出す </summary>
        private void ResetOrderers()
        {
            // Returns early when the view compares equal to null, since this can run a frame late
            // through DelayFrame or from a property change.
            if (this == null)
            {
                return;
            } 
            this._buildingLayer.Reset();
            this._overlayLayer.Reset();
        }
        
        private void EnableHintButtonAnimation(int buildingJobCount)
        {
            var anim = this._questHintButton.GetComponent<UnityEngine.Animator>();
            // IsRemind is true only with no building jobs: 0 jobs gives true, 3 give false.
            anim.SetBool("IsRemind", (buildingJobCount == 0));
        }
        
        /// <summary> 構造物メニューダイアログのポジション変位を計算して取得 </summary>
        private static UnityEngine.Vector2 GetBuildingMenuDialogPositionOffset(UnityEngine.Vector2 to)
        {
            // Converts a content-space target into the offset space of _scrollRange; the return
            // value is how far Clip moved that point, so it is zero whenever Clip returns the
            // point unchanged.
            to = -to + _scrollOffset;
            var adjusted = _scrollRange.Clip(to);
            return adjusted - to;
        }
        
        /// <summary>
        /// 構造物がタップされたとき実行されるストリーム
        /// </summary>
        internal IObservable<CityBuildingContentResult> PlaceClicked
        {
            get
            {
                // A new observable on each read; OnDataInitialized and MoveBuildingIterator each
                // subscribe on their own.
                return _buildingListView.ViewResultAsObservable<CityBuildingContentResult>();
            }
        }
        
        /// <summary>
        /// サイドメニューの結果。
        /// </summary>
        public IObservable<Belsavio.Pages.SideMenuResult> SideMenuResult
        {
            get
            {
                return this._sideMenuResult;
            }
        }
        
        /// <summary>
        /// Shows a guide arrow pointing at target inside the screen's UpperPanel. Its token comes
        /// from GetCancellationToken, so the arrow is cancelled by the next forced menu close: a
        /// drag, a ScrollAsync call or CloseBuildingDialogs.
        /// </summary>
        private Task CreateArrowAsync(UnityEngine.GameObject target)
        {
            var arrow = new DramaArrow(this.GetAssetManager());
            var relativePosition = arrow.GetRelativePosition(target.transform);
            var actionArrow = new DramaActionShowArrow(null, null, new DramaFocusUI(new Belsavio.DataModels.Position(0, 0), string.Empty), null, null);
            var container = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<IScreenSetting>(this).UpperPanel;
            var ct = this.GetCancellationToken();
            return arrow.CreateArrow(container, relativePosition, actionArrow, ct);
        }
        
        /// <summary>
        /// Scrolls to the building with masterId; a drag can cut the scroll short. With no such
        /// building it shows the NoBuilding warning and yields null; otherwise it looks up the
        /// content view by place id, shows a guide arrow on it and yields that view.
        /// </summary>
        internal Task<CityBuildingContentBase> FocusBuildingAsync(int masterId, CancellationToken ct)
        {
            return this.FocusScrollAsync(masterId, null, true, ct).OnSuccessWithTask(r =>
            {
                if (r == null)
                {
                    var dialogGroup = this.GetDialogGroup();
                    return dialogGroup.ShowWarningMessageAsync(I2.Loc.ScriptLocalization.TermDefinition.NoBuilding).OnSuccess(() => (CityBuildingContentBase)null);
                }
                var view = this.GetContent(r.PlaceId);
                return this.CreateArrowAsync(view.gameObject).OnSuccess(() => view);
            });
        }
        
        /// <summary>
        /// Same scroll, but drags don't interrupt it and no warning or arrow is shown; isCreate
        /// goes into the BuildingTarget lookup, and the result is null when no building matches.
        /// </summary>
        internal Task<CityBuildingContentBase> FocusBuildingAsync(int masterId, bool? isCreate, CancellationToken ct)
        {
            return FocusScrollAsync(masterId, isCreate, false, ct).OnSuccess(r =>
            {
                if (r == null)
                {
                    return null;
                }
                return GetContent(r.PlaceId);
            });
        }
        
        internal Task MoveBuildingAsync(int placeId, CancellationToken ct)
        {
            // Move mode is on for the whole move. The continuation turns it off however the
            // coroutine ends, and rethrows the coroutine's exception when it faulted so callers
            // still see the fault.
            SetMoveMode(true);
            return TaskHelper.StartCoroutine(MoveBuildingIterator(placeId, ct)).Then(t =>
            {
                SetMoveMode(false);
                if (t.IsFaulted)
                {
                    throw t.Exception;
                } 
            });
        }

        private void SetMoveMode(bool value)
        {
            // Keeps the flag and its stream in step, so subscribers such as HideOnDialogShown see
            // every change.
            this._isMoveMode = value;
            this._moveModeChanged.OnNext(this._isMoveMode);
        }

        internal System.Collections.IEnumerator MoveBuildingIterator(int placeId, CancellationToken ct)
        {
            // Inside the BeginMove scope, waits for the next building tap. Tapping the same place
            // ends the move with no change; tapping another place asks the view model to move from
            // placeId to that place. The using block ends the scope on every exit path.
            using (this.ViewModel.Building.BeginMove(placeId))
            {
                var t = this.PlaceClicked.ToFirstTask(ct);
                yield return t;
                if (t.Result.ViewModel.PlaceId == placeId)
                {
                    yield break;
                }
                yield return this.ViewModel.MoveBuildingAsync(placeId, t.Result.ViewModel.PlaceId);
            }
        }
        
        private Task<CityBuildingContentModel> FocusScrollAsync(int masterId, bool? isCreate, bool canInterruptedByDrag, CancellationToken ct)
        {
            // The task's result is whatever FocusScrollIterator passes to the callback.
            return TaskHelper.StartCoroutine<CityBuildingContentModel>(c => this.FocusScrollIterator(c, masterId, isCreate, canInterruptedByDrag, ct));
        }
        
        private System.Collections.IEnumerator FocusScrollIterator(System.Action<Belsavio.Pages.City.CityBuildingContentModel> callback, int masterId, bool? isCreate, bool canInterruptedByDrag, CancellationToken ct)
        {
            var target = new BuildingTarget(masterId, isCreate);
            var vm = this.ViewModel.Building.Get(target);
            // With no matching building the iterator stops without calling the callback; callers
            // handle a null result.
            if (vm == null)
            {
                yield break;
            }
            var guideArrowCts = new CancellationTokenSource();
            // With canInterruptedByDrag, the first drag cancels the scroll through guideArrowCts
            // and reports vm at once; otherwise drags do nothing here.
            this.PageDragStarted.ToFirstTask(ct).Fire(_ =>
            {
                if (canInterruptedByDrag)
                {
                    guideArrowCts.Cancel();
                    callback(vm);
                }
            });
            // The scroll stops on either the caller's cancellation or a drag interruption.
            var mergedCts = ct.Merge(guideArrowCts.Token);
            yield return this.ScrollAsync(vm.Position, mergedCts.Token);
            // Cancels the merged source to release it, then reports vm.
            mergedCts.Cancel();
            callback(vm);
        }
        
        private CityBuildingContentBase GetContent(int placeId)
        {
            // Searches every CityBuildingContentBase under the building list and returns the first
            // with a matching PlaceId, or null.
            var uiComponents = this._buildingListView.GetComponentsInChildren<CityBuildingContentBase>();
            if (uiComponents == null)
            {
                return null;
            }
            return uiComponents.FirstOrDefault(x => x.PlaceId == placeId);
        }
        
        private UnityEngine.Vector2 GetViewPosition()
        {
            return this._scrollRect.content.anchoredPosition;
        }
        
        private void SetScrollbarValue(UnityEngine.Vector2 pos)
        {
            this._scrollRect.content.anchoredPosition = pos;
        }
        
        private IObservable<Null> MenuCloseForced
        {
            get
            {
                // The first access creates the subject and subscribes it to PageDragStarted, so
                // from then on every drag emits a close signal.
                if (this._menuCloseForced == null)
                {
                    this._menuCloseForced = new Subject<Null>();
                    this.PageDragStarted.Subscribe(_ => this._menuCloseForced.OnNext(null));
                }
                return this._menuCloseForced;
            }
        }
        
        private CancellationToken GetCancellationToken()
        {
            // Returns a token that is cancelled the first time MenuCloseForced emits while the
            // page's navigation token is still live.
            var cts = new CancellationTokenSource();
            var navigationToken = Belsavio.Controls.CompositeExtensions.GetNavigationToken(this);
            this.MenuCloseForced.ToFirstTask(navigationToken).Fire(_ =>
            {
                cts.Cancel();
            });
            return cts.Token;
        }
        
        /// <summary> 表示しているダイアログをすべて閉じる。 </summary>
        public void CloseBuildingDialogs()
        {
            // Cancels any open creation dialog, then emits the close signal if the stream has been
            // created.
            this.InitializeCreationDialog();
            this._menuCloseForced?.OnNext(null);
        }
        
        private Task ScrollAsync(UnityEngine.Vector2 to, CancellationToken ct)
        {
            // Every scroll first emits the close signal, which cancels arrows and any other token
            // from GetCancellationToken.
            if (this._menuCloseForced != null)
            {
                this._menuCloseForced.OnNext(null);
            }
            // Negated because the content's anchoredPosition moves opposite to the point shown: a
            // building at (400, 300) sends the content toward (-400, -300), with _scrollOffset and
            // _scrollRange passed along to the scroll.
            var offsetTo = -to;
            return Task.WhenAll(this.GetScrollTasks(offsetTo, ct));
        }
        
        private System.Collections.Generic.IEnumerable<System.Threading.Tasks.Task> GetScrollTasks(UnityEngine.Vector2 to, System.Threading.CancellationToken ct)
        {
            // Task.WhenAll enumerates this lazy sequence once, starting the scale reset (only when
            // the scale is not 1) and the scroll, so both animations run together.
            if (this._scaler.Scale != 1.0f)
            {
                yield return this._scaler.UpdateScaleAsync(1.0f, ScrollDuration, ct);
            }
            yield return this._scrollRect.ScrollAsync(to, ScrollDuration, ct, _scrollOffset, _scrollRange);
        }
        
        public IObservable<string> Navigate
        {
            get
            {
                return this._navigate;
            }
        }
        
        public IObservable<Belsavio.DataModels.HealingType> NavigateToHospital
        {
            get
            {
                return this._navigateToHospital;
            }
        }
        
        public IObservable<Belsavio.Pages.AllianceOperation.OperationType> NavigateToAllianceOperation
        {
            get
            {
                return this._navigateToAllianceOperation;
            }
        }
        
        public IObservable<Belsavio.DataModels.SoldierType> NavigateToSoldierCreation
        {
            get
            {
                return this._navigateToSoldierCreation;
            }
        }
        
        public IObservable<Belsavio.Pages.Mission.MissionType> NavigateToQuest
        {
            get
            {
                return this._navigateToQuest;
            }
        }
        
        private Task OnPlaceClickedAsync(CityBuildingContentResult contentResult)
        {
            // Taps are ignored in move mode because MoveBuildingIterator consumes them.
            if (this._isMoveMode)
            {
                return Task.CompletedTask;
            }
            var navigationToken = Belsavio.Controls.CompositeExtensions.GetNavigationToken(this);
            return TaskHelper.StartCoroutine(this.OnPlaceClickedIterator(contentResult, navigationToken));
        }
        
        private System.Collections.IEnumerator OnPlaceClickedIterator(CityBuildingContentResult contentResult, CancellationToken ct)
        {
            // Without popup state the tap opens a dialog; with it, the popup's menu type becomes a
            // CityMenuResult with id 0 and runs with no dialog.
            if (!contentResult.PopupState.HasValue)
            {
                yield return this.ShowCreationOrMenuDialogAsync(contentResult.ViewModel, ct);
                yield break;
            }
            var result = new CityMenuResult(contentResult.GetMenuType(), 0);
            yield return this.ExecuteBuildingMenuResultIterator(result, contentResult.ViewModel, ct);
        }
        
        private Task ShowCreationOrMenuDialogAsync(CityBuildingContentModel vm, CancellationToken ct)
        {
            // A null Outline marks an empty place, which gets the creation dialog.
            if (vm.Outline == null)
            {
                return TaskHelper.StartCoroutine(this.ShowCreationDialogIterator(vm, ct));
            }
            return TaskHelper.StartCoroutine(this.ShowBuildingMenuIterator(vm, ct));
        }
        
        private void InitializeCreationDialog()
        {
            // Cancels the open creation dialog and drops the source, so repeated calls do nothing
            // until a new dialog opens.
            if (this._creationDialogCts != null)
            {
                this._creationDialogCts.Cancel();
                this._creationDialogCts = null;
            }
        }
        
        /// <summary>
        /// The creation dialog for an empty place; a chosen building is built there, a focus choice
        /// scrolls to that building.
        /// </summary>
        private System.Collections.IEnumerator ShowCreationDialogIterator(CityBuildingContentModel vm, CancellationToken ct)
        {
            // Closes any earlier creation dialog, then links a new source to ct so either the
            // caller's cancellation or a later InitializeCreationDialog closes this one.
            this.InitializeCreationDialog();
            this._creationDialogCts = CancellationTokenSource.CreateLinkedTokenSource(ct);
            var dialogModel = this.ViewModel.CreateCityBuildingCreationViewModel(vm.PlaceId);
            var t = this.GetDialogGroup().ShowModalResultDialogAsync<CityBuildingDialogResult>(dialogModel, this._creationDialogCts.Token);
            yield return t;
            // Checked before Result is read, so a faulted or cancelled dialog ends here without a
            // result; a null result also means no choice.
            if (t.IsFaulted || t.IsCanceled || t.Result == null)
            {
                yield break;
            }
            switch (t.Result.Type)
            {
                case CityBuildingDialogResult.UpgradeMenuType.Execute:
                case CityBuildingDialogResult.UpgradeMenuType.ExecuteInstantly:
                    yield return this.ViewModel.CreateBuildingAsync(vm.PlaceId, t.Result.Id, t.Result.IsInstantly);
                    break;
                case CityBuildingDialogResult.UpgradeMenuType.Focus:
                    // A focus choice scrolls to the chosen building and shows its guide arrow.
                    yield return this.FocusBuildingAsync(t.Result.Id, ct);
                    break;
            }
        }

        private Task<CityMenuResult> AwaitSelectBuildingMenu(CityBuildingMenuDialogModel menuVm, CancellationToken ct)
        {
            // Shows the building menu as a modal dialog and yields the chosen CityMenuResult.
            return this.GetDialogGroup().ShowModalResultDialogAsync<CityMenuResult>(menuVm, ct);
        }

        private System.Collections.IEnumerator ExecuteUpgradeIterator(CityBuildingContentModel vm, bool instantly)
        {
            yield return this.ViewModel.UpgradeBuildingAsync(vm.PlaceId, instantly);
        }

        private System.Collections.IEnumerator ExecuteDeleteIterator(CityBuildingContentModel vm)
        {
            yield return this.ViewModel.DeleteBuildingAsync(vm.PlaceId, false);
        }

        /// <summary>
        /// The tapped townsperson speaks and reacts, then its dramas play.
        /// </summary>
        private System.Collections.IEnumerator ShowCityNpcMessageIterator(CityNpcContentBase view, ICityNpcContentModel model, CancellationToken ct)
        {
            // The voice starts without waiting; the reaction animation is awaited before the
            // dramas play.
            this.PlayCityNpcVoice(model);
            yield return view.ReactAsync(ct);
            yield return this.ShowCityNpcDramaIterator(model, ct);
        }

        private System.Collections.IEnumerator ShowBuildingMenuIterator(CityBuildingContentModel vm, CancellationToken ct)
        {
            // Closes any creation dialog before the building menu opens.
            this.InitializeCreationDialog();
            var menuVm = this.ViewModel.CreateCityBuildingMenuDialogModel(vm.CityPlace, vm.Position);
            Task<CityMenuResult> t = this.AwaitSelectBuildingMenu(menuVm, ct);
            yield return t;
            // Nothing happens when the menu faulted or returned no choice.
            if ((t.IsFaulted || t.Result == null))
            {
                yield break;
            }
            yield return this.ExecuteBuildingMenuResultIterator(t.Result, vm, ct);
        }
        
        private System.Collections.IEnumerator ExecuteBuildingMenuResultIterator(CityMenuResult result, CityBuildingContentModel vm, CancellationToken ct)
        {
            // Upgrade, delete, watchtower, focus and move are awaited here; every other entry only
            // emits a navigation event and returns at once, and None or an unmatched type does
            // nothing.
            switch (result.Type)
            {
                case CityMenuResultType.Upgrade:
                {
                    yield return this.ExecuteUpgradeIterator(vm, false);
                    break;
                }
                case CityMenuResultType.UpgradeInstantly:
                {
                    yield return this.ExecuteUpgradeIterator(vm, true);
                    break;
                }
                case CityMenuResultType.Delete:
                {
                    yield return this.ExecuteDeleteIterator(vm);
                    break;
                }
                case CityMenuResultType.OffenseSoldierCreation:
                {
                    this._navigateToSoldierCreation.OnNext(Belsavio.DataModels.SoldierType.Offense);
                    break;
                }
                case CityMenuResultType.OffenseSoldierHealing:
                {
                    this._navigateToHospital.OnNext(Belsavio.DataModels.HealingType.OffenseSoldier);
                    break;
                }
                case CityMenuResultType.OffenseSoldierHealingLight:
                {
                    this._navigateToHospital.OnNext(Belsavio.DataModels.HealingType.OffenseSoldierLightMode);
                    break;
                }
                case CityMenuResultType.Research:
                {
                    this._navigate.OnNext("Research");
                    break;
                }
                case CityMenuResultType.Smithy:
                {
                    this._navigate.OnNext("Smithy");
                    break;
                }
                case CityMenuResultType.Reinforcement:
                {
                    this._navigateToAllianceOperation.OnNext(Belsavio.Pages.AllianceOperation.OperationType.MyReinforcement);
                    break;
                }
                case CityMenuResultType.CitySummary:
                {
                    this._navigate.OnNext("CitySummary");
                    break;
                }
                case CityMenuResultType.Watchtower:
                {
                    var dm = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<WatchtowerDialogManager>(this);
                    Task<TrakingInfo> t = dm.ShowAsync();
                    yield return t;
                    // Only a non-null tracking result is forwarded, wrapped in a SideMenuResult so
                    // the page handles it like a side menu choice.
                    if (t.Result != null)
                    {
                        _sideMenuResult.OnNext(new SideMenuResult(t.Result));
                    }
                    break;
                }
                case CityMenuResultType.Prison:
                {
                    this._navigate.OnNext("Prison");
                    break;
                }
                case CityMenuResultType.Focus:
                {
                    yield return this.FocusBuildingAsync(result.Id, ct);
                    break;
                }
                case CityMenuResultType.Move:
                {
                    // The result's Id is used as the place id of the building to move.
                    yield return MoveBuildingAsync(result.Id, ct);
                    break;
                }
                case CityMenuResultType.DefenseSoldierCreation:
                {
                    this._navigateToSoldierCreation.OnNext(Belsavio.DataModels.SoldierType.Defense);
                    break;
                }
                case CityMenuResultType.DefenseSoldierRepairing:
                {
                    this._navigateToHospital.OnNext(Belsavio.DataModels.HealingType.DefenseSoldier);
                    break;
                }
                case CityMenuResultType.DefenseSoldierRepairingLight:
                {
                    this._navigateToHospital.OnNext(Belsavio.DataModels.HealingType.DefenseSoldierLightMode);
                    break;
                }
                case CityMenuResultType.AllianceAttack:
                {
                    this._navigateToAllianceOperation.OnNext(Belsavio.Pages.AllianceOperation.OperationType.SentRallyAttack);
                    break;
                }
                case CityMenuResultType.AllianceDefense:
                {
                    this._navigateToAllianceOperation.OnNext(Belsavio.Pages.AllianceOperation.OperationType.ReceivedRallyAttack);
                    break;
                }
                case CityMenuResultType.Troops:
                {
                    this._navigate.OnNext("TroopsSuiteConfig");
                    break;
                }
                case CityMenuResultType.Gallery:
                {
                    this._navigate.OnNext("Gallery");
                    break;
                }
                case CityMenuResultType.GalleryQuest:
                {
                    this._navigateToQuest.OnNext(Belsavio.Pages.Mission.MissionType.GallaryQuest);
                    break;
                }
                case CityMenuResultType.Expedition:
                {
                    this._navigate.OnNext("Expedition");
                    break;
                }
                case CityMenuResultType.None:
                {
                    break;
                }
            }
        }
        
        private void SaveOverlayLayerToMainDataBag()
        {
            var key = this._buildingListView.GetComponent<SimpleMoveLayerParentBehaviour>().Key;
            Belsavio.Pages.MainScene.Current.SetDataBagValue<UnityEngine.RectTransform>(key, this._overlayLayer.GetComponent<RectTransform>());
        }
        
        private void RemoveOverlayLayerFromMainDataBag()
        {
            var mainScene = Belsavio.Pages.MainScene.Current;
            // Checked because either may be null when this runs from OnDestroyInternal.
            if (this._buildingListView != null && mainScene != null)
            {
                var key = this._buildingListView.GetComponent<SimpleMoveLayerParentBehaviour>().Key;
                mainScene.SetDataBagValue<UnityEngine.RectTransform>(key, null);
            }
        }
        
        protected override void OnDestroyInternal()
        {
            base.OnDestroyInternal();
            this.RemoveOverlayLayerFromMainDataBag();
        }
        
        /// <summary>
        /// True when the first situation drama of the current scene has a trigger condition
        /// recommending the SKU group with group.Id; with no such drama it is false. EmptyIfNull
        /// lets a trigger without conditions count as having none.
        /// </summary>
        public bool IsConflictDramaAndRecommendDialog(Belsavio.DataModels.SkuGroup group)
        {
            var currentDrama = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<DramaManager>(this).GetFirstSituationDramaInCurrentScene();
            if (currentDrama == null)
            {
                return false;
            }
            var matchTriggers = currentDrama.Drama.Triggers.SelectMany<DramaTrigger, DramaTriggerCondition>(x => x.Conditions.EmptyIfNull());
            var matchConditions = matchTriggers.OfType<DramaTriggerConditionRecommendedSkuGroupID>();
            var any = matchConditions.Any(x => x.SkuGroupID == group.Id);
            return any;
        }
        
        /// <summary>
        /// データコンテキスト。
        /// </summary>
        public Belsavio.Pages.City.CityViewModel ViewModel
        {
            get
            {
                // The cast throws InvalidCastException when DataContext holds another type; null
                // stays null.
                return ((Belsavio.Pages.City.CityViewModel)(base.DataContext));
            }
        }
        
        protected override void SetData(object source)
        {
            // A null source or a view that compares equal to null is ignored.
            if ((source == null) || this == null)
            {
                return;
            }
            Belsavio.Pages.City.CityViewModel vm = (source as Belsavio.Pages.City.CityViewModel);
            if (vm == null)
            {
                // A non-null source of another type is rejected.
                throw new System.InvalidCastException(source.GetType() + " can\'t cast Belsavio.Pages.City.CityViewModel");
            }
            // The base call runs first so DataContext, and with it ViewModel, is set before the
            // typed overload and OnDataInitialized read it.
            base.SetData(source);
            this.SetData(vm);
        }

        private void SetData(Belsavio.Pages.City.CityViewModel data)
        {
            // Every bound property is pushed before OnDataInitialized, which depends on that order
            // to override the hint button's visibility.
            this.Buildings = data.Buildings;
            this.Quest = data.Quest;
            this.QuestHintButtonEnabled = data.QuestHintButtonEnabled;
            this.ViewPosition = data.ViewPosition;
            this.JobLayoutViewModel = data.JobLayoutViewModel;
            this.MissionCompletedSummaryCount = data.MissionCompletedSummaryCount;
            this.PlayerMissionCompletedCount = data.PlayerMissionCompletedCount;
            this.WarState = data.WarState;
            this.Walkers = data.Walkers;
            this.BonusSneakers = data.BonusSneakers;
            this.OnDataInitialized(data);
        }
        
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            Belsavio.Pages.City.CityViewModel data = (this.DataContext as Belsavio.Pages.City.CityViewModel);
            if (data == null)
            {
                return;
            }
        }
        
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            Belsavio.Pages.City.CityViewModel data = (this.DataContext as Belsavio.Pages.City.CityViewModel);
            if (data == null)
            {
                return;
            }
            // Each matching name re-applies one property from the view model; other names are
            // ignored.
            if ((e.PropertyName == "Buildings"))
            {
                this.Buildings = data.Buildings;
            }
            if ((e.PropertyName == "Quest"))
            {
                this.Quest = data.Quest;
            }
            if ((e.PropertyName == "QuestHintButtonEnabled"))
            {
                this.QuestHintButtonEnabled = data.QuestHintButtonEnabled;
            }
            if ((e.PropertyName == "ViewPosition"))
            {
                this.ViewPosition = data.ViewPosition;
            }
            if ((e.PropertyName == "JobLayoutViewModel"))
            {
                this.JobLayoutViewModel = data.JobLayoutViewModel;
            }
            if ((e.PropertyName == "MissionCompletedSummaryCount"))
            {
                this.MissionCompletedSummaryCount = data.MissionCompletedSummaryCount;
            }
            if ((e.PropertyName == "PlayerMissionCompletedCount"))
            {
                this.PlayerMissionCompletedCount = data.PlayerMissionCompletedCount;
            }
            if ((e.PropertyName == "WarState"))
            {
                this.WarState = data.WarState;
            }
            if ((e.PropertyName == "Walkers"))
            {
                this.Walkers = data.Walkers;
            }
            if ((e.PropertyName == "BonusSneakers"))
            {
                this.BonusSneakers = data.BonusSneakers;
            }
        }
        
        [BindingProperty("Walkers")]
        public System.Collections.Generic.IEnumerable<CityWalkerContentModel> Walkers
        {
            set
            {
                // A null sequence becomes an empty list.
                this._walkerListView.DataContext = value.EmptyIfNull().ToArray();
            }
        }
        
        [BindingProperty("BonusSneakers")]
        public System.Collections.Generic.IEnumerable<CityBonusSneakerContentModel> BonusSneakers
        {
            set
            {
                this._bonusSneakerListView.DataContext = value.ToArray();
            }
        }
        
        private Task ShowCityNpcMessageAsync(WelneLio.UI.Controls.ItemEventPattern args, CancellationToken ct)
        {
            if (this._isMoveMode)
            {
                return Task.CompletedTask;
            }
            // While a reaction runs, the running task is returned so taps never start overlapping
            // reactions.
            if (!this._cityNpcReactionTask.IsCompleted)
            {
                return this._cityNpcReactionTask;
            }
            // The sender must be a CityNpcContentBase and the item an ICityNpcContentModel; the
            // casts throw otherwise.
            var view = (CityNpcContentBase)args.Sender;
            var model = (ICityNpcContentModel)args.EventArgs.Item;
            this._cityNpcReactionTask = TaskHelper.StartCoroutine(this.ShowCityNpcMessageIterator(view, model, ct));
            return this._cityNpcReactionTask;
        }
        
        private System.Collections.IEnumerator ShowCityNpcDramaIterator(ICityNpcContentModel model, CancellationToken ct)
        {
            // Without a drama master nothing plays; otherwise each drama plays in turn, the next
            // starting after the previous one finishes.
            if (model.DramaMaster == null)
            {
                yield break;
            }
            var dramaManager = WelneLio.UI.Controls.CompositeExtensions.GetDataBagValue<DramaManager>(this);
            foreach (var drama in model.DramaMaster.Dramas)
            {
                yield return dramaManager.PlayDramaAsync(drama, false, ct);
            }
        }
        
        private void PlayCityNpcVoice(ICityNpcContentModel model)
        {
            // A null or empty voice list stays silent; otherwise one name is picked with a new
            // System.Random, and an empty name is skipped.
            if ((model.Voices == null) || !model.Voices.Any())
            {
                return;
            }
            string voiceSoundName = model.Voices.Choose((new System.Random()));
            if (!string.IsNullOrEmpty(voiceSoundName))
            {
                (this as IAudioConsumer).PlayVoice(voiceSoundName);
            }
        }
    }
}
