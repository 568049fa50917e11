/*
 * Drives a hero's status page: it shows the hero's model, life and energy gauges, equipment slots,
 * equipment suites and footer buttons, and turns user input into tasks for the code that owns the
 * page. When the data context is set or replaced, OnStart calls SetBindingThis and then each Set
 * method; after that, property change events are routed by name to the matching Set method.
 * Subscriptions made per context go into DataContextDisposables, so they are dropped, the
 * context's cancellation source is cancelled and the hero object is hidden when the context
 * changes. The public Await methods each give a task that completes on the next matching click,
 * hold, status change or suite menu choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using Belsavio.Common;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Dialog;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using UniRx;
using UniRx.Triggers;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using I2.Loc;
using WelneLio.Audio;
using Belsavio.Controls;
using TaskNavigation.Behaviours;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantPageModel))]
    public class ValiantPage : PageViewBase<MainScene>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, ICacheablePage, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser, IValiantLevelupConfirmDialogUser
    {
        /// <summary>
        /// Groups the icon, slider and number text of one gauge, so the life and energy gauges can
        /// be filled the same way in SetRecoverableStatus.
        /// </summary>
        [Serializable]
        private struct SliderProperty
        {
            [SerializeField]
            private Image _icon;
            public Image Icon { get { return _icon; } set { _icon = value; } }
            [SerializeField]
            private Slider _slider;
            public Slider Slider { get { return _slider; } set { _slider = value; } }
            [SerializeField]
            private Text _value;
            public Text Value { get { return _value; } set { _value = value; } }
        }

        [SerializeField]
        private ValiantHeaderContent _valiantHeaderContent;
        [SerializeField]
        private CommonTangible _heroContainer;
        [SerializeField]
        private SliderProperty _lifeProperty;
        [SerializeField]
        private Text _lifeRecoveryText;
        [SerializeField]
        private CommonButton _lifeRecoveryButton;
        [SerializeField]
        private SliderProperty _energyProperty;
        [SerializeField]
        private Text _energyRecoveryText;
        [SerializeField]
        private ListView _equipmentListView;
        [SerializeField]
        private CommonButton _skinButton;
        [SerializeField]
        private CommonButton _currentValiantStoryButton;
        [SerializeField]
        private CanvasGroup _alertCanvasGroup;
        [SerializeField]
        private Text _alertText;

        [SerializeField]
        private ScrollRect _suiteScrollRect;
        [SerializeField]
        private ListView _suiteListView;
        [SerializeField]
        private CanvasGroup _suitePrevGroup;
        [SerializeField]
        private CanvasGroup _suiteNextGroup;

        [SerializeField]
        private CanvasGroup _skillUpIconCanvasGroup;
        [SerializeField]
        private CanvasGroup _unreadStoryIconCanvasGroup;

        [SerializeField]
        private List<CommonButton> _footerButtons;

        [SerializeField]
        private BackgroundCanvasContent _backgroundCanvasContent;

        /// <summary>
        /// Set in LoadedIterator from the current hero's IsMissing flag; when true,
        /// AwaitHeroStatusChanged completes at once instead of waiting.
        /// </summary>
        private bool _isInvalid;
        /// <summary>
        /// Emits when SetValiant sees a hero that is being sold or is captured, which completes the
        /// task from AwaitHeroStatusChanged.
        /// </summary>
        private Subject<Null> _heroStatusChanged = new Subject<Null>();
        /// <summary>
        /// Carries the Select result from the suite menu to AwaitEquipmentSuiteSymbolSelection.
        /// </summary>
        private Subject<ValiantEquipmentSuiteMenuResult> _suiteSymbolSelectionButtonClicked =
            new Subject<ValiantEquipmentSuiteMenuResult>();
        /// <summary>
        /// Replaced for each data context and cancelled when that context is disposed, so image
        /// loads started for an old context can tell that they are stale.
        /// </summary>
        private CancellationTokenSource _datacontextChangedCts;
        /// <summary>
        /// Wires everything that belongs to one data context; every subscription added here is
        /// disposed with the context, so a new context starts with fresh counters and handlers.
        /// </summary>
        private void SetBindingThis(ValiantPageModel value)
        {
            _datacontextChangedCts = new CancellationTokenSource();
            DataContextDisposables.Add(() => _datacontextChangedCts.Cancel());
            DataContextDisposables.Add(() =>
            {
                // Hides the hero object instead of destroying it, so SetValiant can show it again
                // if the next context uses the same image id.
                if (_valiantPrefab != null)
                {
                    _valiantPrefab.gameObject.SetActive(false);
                }
            });

            // NOTE:
            // 非表示になっている場合があるので明示的に有効にする
            _currentValiantStoryButton.gameObject.SetActive(true);
            DataContextDisposables.Add(() => _currentValiantStoryButton.gameObject.SetActive(false));

            // Opens the life recovery dialog for the hero that was current when this context was
            // bound.
            this.DataContextDisposables.Add(this._lifeRecoveryButton.Click.Subscribe(
                new Action(() => this.GetConsumableDialogManager().ShowValiantLifeAsync(value.Valiant.Id).FireAndForget())));

            this.DataContextDisposables.Add(value.LevelChanged.Subscribe(v =>
            {
                // A level change shows the confirm dialog only when the model allows it, so some
                // level changes pass with no dialog.
                if (value.CanShowValiantLevelupConfirmDialog)
                {
                    this.ShowValiantLevelupConfirmDialogAsync().FireAndForget();
                }
            }));


            // Counts taps on the hero: Scan gives 1, 2, 3 and so on, and Skip(1) drops the first,
            // so the first tap plays no voice. The count restarts when the context changes,
            // because the subscription is disposed then.
            var countDisp = this._heroContainer.Click.Select(a => 1).Scan(0, (a, c) => a + c).Skip(1);
            this.DataContextDisposables.Add(countDisp.Subscribe(
                new Action<int>(count =>
                {
                    // The 10th tap and every tap after it play the high voice; taps 2 to 9 play
                    // the normal one.
                    var isLast = count >= 10;
                    this.PlayVoice(isLast ? VoiceType.ValiantMausHigh : VoiceType.ValiantMau);
                })));

            // The greeting is skipped in the single player tutorial and when the level up confirm
            // dialog is due, because LoadedIterator shows that dialog then.
            if (!value.GroupModel.QuestModel.IsSinglePlayerTutorial && !value.GroupModel.CanShowValiantLevelupConfirmDialog)
            {
                this.PlayGreetingVoice();
            }

            // 以下。スキンボタンの表示/非表示(左右矢印含む)について
            this.DataContextDisposables.Add(this._suiteScrollRect.content.OnRectTransformDimensionsChangeAsObservable()
                .Subscribe(new Action<Unit>(_ =>
                {
                    // Runs each time the suite content changes size: it goes back to the left edge
                    // and scrolls only if the content is wider than the viewport. For example, an
                    // 800 wide viewport with 1200 wide content turns scrolling on, while 600 wide
                    // content turns it off.
                    this._suiteScrollRect.horizontalNormalizedPosition = 0;
                    var viewSize = this._suiteScrollRect.viewport.rect.size.x;
                    var contentWidth = this._suiteScrollRect.content.rect.size.x;
                    this._suiteScrollRect.horizontal = (contentWidth > viewSize);
                    this.UpdateScrollArrow();
                })));
            this.DataContextDisposables.Add(_suiteScrollRect.OnValueChangedAsObservable().Subscribe(new Action<Vector2>(_ => this.UpdateScrollArrow())));

            // 以下。クリックされたスキンの着せ替えメニューを呼び出します
            this.DataContextDisposables.Add(this._suiteListView.ItemClicked.Subscribe(
                    new Action<EquipmentSuite>(x => TaskHelper.StartCoroutine(this.ShowValiantEquipmentSuiteMenuDialogIterator(x), null).FireAndForget())));

            // Holding a suite opens the same menu as clicking it; _equipmentSuiteHeld already
            // filters out locked suites.
            this.DataContextDisposables.Add(
                    this._equipmentSuiteHeld
                    .Subscribe(new Action<EquipmentSuite>(x =>
                        TaskHelper.StartCoroutine(this.ShowValiantEquipmentSuiteMenuDialogIterator(x), null).FireAndForget())));

            // Loads the current hero's story outlines without waiting; the page does not depend on
            // the result here.
            value.GetCurrentValiantStoryOutlines().FireAndForget();
        }
        void ICacheablePage.OnCached()
        {
        }
        public ValiantPageModel ViewModel
        {
            get
            {
                // Null until a data context is set; the handlers in OnStart check this before
                // binding.
                return (ValiantPageModel)this.DataContext;
            }
        }
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(ValiantPageModel);
            }
        }

        /// <summary>
        /// Runs as a coroutine so that clicks on the list can start it. It waits frame by frame for
        /// the menu dialog and then acts on the result; locked suites end it at once.
        /// </summary>
        private IEnumerator ShowValiantEquipmentSuiteMenuDialogIterator(EquipmentSuite target)
        {
            if (target.IsLocked)
            {
                yield break;
            }

            var locator = ControllerLocator.Get<ValiantEquipmentSuiteMenuDialogController>();
            var task = this.ShowDialog(
                target,
                locator.Url,
                false,
                b => new ValiantEquipmentSuiteMenuDialogModel(target, b),
                m => Observable.Merge(m.CloseCommand, m.NumberOfSaveableSuite == 0 ? m.ChangeCommonTopCommand : Observable.Never<AsyncVoid>())
            );
            while (!task.IsCompleted)
            {
                yield return null;
            }

            var result = task.Result;
            switch (result)
            {
                case ValiantEquipmentSuiteMenuResult.Select:
                    this.Play(SoundEffectNames.ChangeEquipmentSlot, EnsembleMode.Overlap);
                    // Only Select reaches the awaiting code; the name change and common top
                    // choices open follow-up dialogs without waiting for them.
                    this._suiteSymbolSelectionButtonClicked.OnNext(result);
                    break;
                case ValiantEquipmentSuiteMenuResult.ChangeName:
                    this.ShowDialog(target, ValiantEquipmentSuiteNameChangeDialogController.UrlAssetName, false, () => new ValiantEquipmentSuiteNameChangeDialogModel(target))
                        .FireAndForget();
                    break;
                case ValiantEquipmentSuiteMenuResult.ChangeCommonTop:
                    this.ShowDialog(target, PlayerCommonTopController.UrlAssetName, false, () => new PlayerCommonTopModel(GameClientModel.PlayerInfoViewModel))
                        .FireAndForget();
                    break;
                default:
                    // Any other result, including the null that ShowDialog returns when the menu
                    // is closed or cancelled, ends up here.
                    throw new InvalidOperationException();
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();

            // Moves the background content under the main scene's background canvas; OnCaching and
            // OnRecycled move it out and back while the page is cached.
            if (this._backgroundCanvasContent != null && this.MainScene != null)
            {
                this._backgroundCanvasContent.BackgroundCanvas = this.MainScene.BackgroundCanvas.transform;
                this._backgroundCanvasContent.MoveToBackground();
            }

            var am = this.GetAssetManager();
            // With no asset manager, the button names and gauge icons are left unset.
            if (am == null)
            {
                return;
            }

            SkillButton.Name = "SkillButton";
            StoryButton.Name = "StoryButton";
            this._lifeRecoveryButton.Name = "LifeButton";
            // The icons load in the background and are not awaited, so the gauges can show before
            // their icons appear.
            this._lifeProperty.Icon.SetParameterCodeIconAsync(am, ParameterCode.Life);
            this._energyProperty.Icon.SetParameterCodeIconAsync(am, ParameterCode.Energy);
        }

        /// <summary>
        /// Hides the left arrow at the start of the scroll (value 0) and the right arrow at the end
        /// (value 1); both show in between. When scrolling is off, the arrows keep the alpha they
        /// had.
        /// </summary>
        private void UpdateScrollArrow()
        {
            if (this._suiteScrollRect.horizontal)
            {
                var bar = _suiteScrollRect.horizontalScrollbar;
                _suitePrevGroup.alpha = bar.value == 0 ? 0 : 1;
                _suiteNextGroup.alpha = bar.value == 1 ? 0 : 1;
            }
        }

        protected override void OnEnableInternal()
        {
            base.OnEnableInternal();

            // The labels are set again on every enable, so they follow the current language.
            this.StatusButton.Label = ScriptLocalization.TermDefinition_ValiantView.Status;
            this.SkillButton.Label = ScriptLocalization.TermDefinition_Common.Skill;
            this.StoryButton.Label = ScriptLocalization.TermDefinition_Common.Story;
            this.ValiantSelectionButton.Label = ScriptLocalization.TermDefinition_Common.ChangeHero;
            this._alertText.text = ScriptLocalization.TermDefinition_ValiantView.YouAreUnableToFightCannotStartMarchUntilLifeFullyRecovers;
        }

        protected override IEnumerator LoadedIterator
        {
            get
            {
                // Runs after loading: it shows the level up confirm dialog when it is due and no
                // drama is playing, and then records whether the current hero is missing.
                var pageModel = (ValiantPageModel)DataContext;
                var gm = pageModel.GroupModel;
                if (gm.CanShowValiantLevelupConfirmDialog && !this.GetDataBagValue<DramaManager>().IsPlaying)
                {
                    var task = this.ShowValiantLevelupConfirmDialogAsync();
                    if (!task.IsCompleted)
                    {
                        // Waits only when the dialog task is still running, so a task that is
                        // already done adds no extra step.
                        yield return task;
                    }
                }

                var hero = (ValiantHero)pageModel.GroupModel.CurrentValiant.Item;
                _isInvalid = hero.IsMissing;
            }
        }

        /// <summary>
        /// The four footer buttons are found by their place in _footerButtons: status, skill, story
        /// and hero selection, which needs the list to hold at least four buttons in that order.
        /// </summary>
        private CommonButton StatusButton
        {
            get { return this._footerButtons[0]; }
        }

        private CommonButton SkillButton
        {
            get { return this._footerButtons[1]; }
        }

        private CommonButton StoryButton
        {
            get { return this._footerButtons[2]; }
        }

        private CommonButton ValiantSelectionButton
        {
            get { return this._footerButtons[3]; }
        }

        /// <summary>
        /// Each subscriber gets its own Select, so the click sound plays once for each subscriber
        /// to a click.
        /// </summary>
        public IObservable<ValiantEquipmentContentModel> EquipmentClicked
        {
            get
            {
                return this._equipmentListView.ItemClicked.Select(x =>
                {
                    this.Play(SoundEffectNames.OkSmall, EnsembleMode.Overlap).FireAndForget();
                    // The list items must be ValiantEquipmentContentModel, or the cast throws.
                    return (ValiantEquipmentContentModel)x.EventArgs.Item;
                });
            }
        }

        public IObservable<ValiantEquipmentContentModel> EquipmentHeld
        {
            get
            {
                return this._equipmentListView.ItemHeld.Select(x =>
                {
                    this.Play(SoundEffectNames.OkSmall, EnsembleMode.Overlap).FireAndForget();
                    return (ValiantEquipmentContentModel)x.EventArgs.Item;
                });
            }
        }
        /// <summary>
        /// The sound plays before the lock filter, so holding a locked suite still plays a sound
        /// but opens no menu.
        /// </summary>
        IObservable<EquipmentSuite> _equipmentSuiteHeld
        {
            get
            {
                return this._suiteListView.ItemHeld.Select(x =>
                {
                    this.Play(SoundEffectNames.OkSmall, EnsembleMode.Overlap).FireAndForget();
                    return (EquipmentSuite)x.EventArgs.Item;
                }).Where(x => !x.IsLocked);
            }
        }

        private void OnStart()
        {
            // A new context is bound first and then every displayed value is pushed from it, so
            // the view never mixes values from two contexts.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;
                this.SetBindingThis(this.ViewModel);
                this.SetValiant(this.ViewModel?.Valiant);
                this.SetRecoverableStatus(this.ViewModel?.RecoverableStatus);
                this.SetEquipmentContents(this.ViewModel?.EquipmentContents);
                this.SetCanUseSkillPoint(this.ViewModel == null ? false : this.ViewModel.CanUseSkillPoint);
                this.SetValiantHeaderContentModel(this.ViewModel?.ValiantHeaderContentModel);
                this.SetHasUnreadFriendshipPointStory(this.ViewModel == null ? false : this.ViewModel.HasUnreadFriendshipPointStory);
                this.SetHasUnreadCurrentValiantFriendshipPointStory(this.ViewModel == null ? false : this.ViewModel.HasUnreadCurrentValiantFriendshipPointStory);
                this.SetHasVisibleSkin(this.ViewModel == null ? false : this.ViewModel.HasVisibleSkin);
                this.SetEquipmentSuites(this.ViewModel?.EquipmentSuites);
            });

            // Routes each property change by name to one Set method; the names with an empty case
            // are handled elsewhere or need no view update.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Valiant":
                        this.SetValiant(ViewModel?.Valiant);
                        break;
                    case "RecoverableStatus":
                        this.SetRecoverableStatus(ViewModel?.RecoverableStatus);
                        break;
                    case "EquipmentContents":
                        this.SetEquipmentContents(ViewModel?.EquipmentContents);
                        break;
                    case "CanUseSkillPoint":
                        this.SetCanUseSkillPoint(ViewModel == null ? false : ViewModel.CanUseSkillPoint);
                        break;
                    case "ValiantHeaderContentModel":
                        this.SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
                        break;
                    case "HasUnreadFriendshipPointStory":
                        this.SetHasUnreadFriendshipPointStory(ViewModel == null ? false : ViewModel.HasUnreadFriendshipPointStory);
                        break;
                    case "HasUnreadCurrentValiantFriendshipPointStory":
                        this.SetHasUnreadCurrentValiantFriendshipPointStory(ViewModel == null ? false : ViewModel.HasUnreadCurrentValiantFriendshipPointStory);
                        break;
                    case "GroupModel":
                        break;
                    case "HasVisibleSkin":
                        this.SetHasVisibleSkin(ViewModel == null ? false : ViewModel.HasVisibleSkin);
                        break;
                    case "EquipmentSuites":
                        this.SetEquipmentSuites(ViewModel?.EquipmentSuites);
                        break;
                    case "CanLevelUp":
                        break;
                    case "CanShowValiantLevelupConfirmDialog":
                        break;
                    case "LevelChanged":
                        break;
                    default:
                        break;
                }
            });
            // Covers a context that was set before this method subscribed to DataContextChanged.
            if (ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                {
                    this.SetValiant(ViewModel?.Valiant);
                    this.SetRecoverableStatus(ViewModel?.RecoverableStatus);
                    this.SetEquipmentContents(ViewModel?.EquipmentContents);
                    this.SetCanUseSkillPoint(ViewModel == null ? false : ViewModel.CanUseSkillPoint);
                    this.SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
                    this.SetHasUnreadFriendshipPointStory(ViewModel == null ? false : ViewModel.HasUnreadFriendshipPointStory);
                    this.SetHasUnreadCurrentValiantFriendshipPointStory(ViewModel == null ? false : ViewModel.HasUnreadCurrentValiantFriendshipPointStory);
                    this.SetHasVisibleSkin(ViewModel == null ? false : ViewModel.HasVisibleSkin);
                    this.SetEquipmentSuites(ViewModel?.EquipmentSuites);
                };
            }
        }

        private int _valiantImageId;
        private int _valiantLoadVersion;
        private GameObject _valiantPrefab;
        /// <summary>
        /// Expects a ValiantHero; a hero that is being sold or is captured only raises the status
        /// signal, and its model is not shown.
        /// </summary>
        private void SetValiant(Belsavio.DataModels.Valiant value)
        {
            var statusType = ((ValiantHero)value).StatusType;
            if (statusType == HeroStatusType.Selling || statusType == HeroStatusType.Captured)
            {
                this._heroStatusChanged.OnNext(null);
            }
            else
            {
                // UIに表示されているときに但し書きなどで非表示が選択されていた場合、
                // 既にGameObjectがDestroyされている。次にUI上では再表示されたときにGameObjectがないので
                // 名前と紐づいているIDが同じかどうかを元に再生成しているか判断する
                var imageId = value.ImageId;
                // The same image id reuses the hidden object; a different id, or no object, loads
                // a new one.
                if (this._valiantPrefab != null && this._valiantImageId == imageId)
                {
                    this._valiantPrefab.gameObject.SetActive(true);
                }
                else
                {
                    this.ReloadValiantImage(imageId);
                }
            }
        }

        /// <summary>
        /// Destroys the old object first, then loads the new one under the hero container with this
        /// context's token.
        /// </summary>
        private void ReloadValiantImage(int imageId)
        {
            if (this._valiantPrefab != null)
            {
                Destroy(this._valiantPrefab.gameObject);
            }

            var ct = this._datacontextChangedCts.Token;
            // Each load gets a higher number; if load 1 finishes after load 2 has started, 1 does
            // not equal 2, so the result of load 1 is thrown away.
            var version = ++this._valiantLoadVersion;
            this._heroContainer.gameObject
                .SetDramaActorPrefabAsync(this.GetAssetManager(), imageId, ct)
                .OnSuccess(obj =>
                {
                    // The context changed or a later load started while loading, so the new
                    // object is discarded and the current prefab and id stay as they are.
                    if (ct.IsCancellationRequested || version != this._valiantLoadVersion)
                    {
                        ValiantPage.Destroy(obj);
                        return;
                    }

                    this._valiantImageId = imageId;
                    this._valiantPrefab = obj;
                }).FireAndForget();
        }

        /// <summary>
        /// A null status leaves the gauges as they are.
        /// </summary>
        private void SetRecoverableStatus(ValiantPageModel.ValiantRecoverableStatusModel value)
        {
            if (value == null)
            {
                return;
            }

            // The life recovery button is disabled while life is full.
            this._lifeRecoveryButton.Interactable = !value.Life.IsFull;
            this._lifeProperty.Value.text = value.Life.FormatFraction();
            // Max is set before value so the slider does not clamp the new value to an old,
            // smaller max.
            this._lifeProperty.Slider.maxValue = value.Life.Capacity;
            this._lifeProperty.Slider.value = value.Life.Current;
            this._lifeRecoveryText.text = Format(value.Life.RecoveryTime);
            this._energyProperty.Value.text = value.Energy.FormatFraction();
            this._energyProperty.Slider.maxValue = value.Energy.Capacity;
            this._energyProperty.Slider.value = value.Energy.Current;
            this._energyRecoveryText.text = Format(value.Energy.RecoveryTime);
            // The alert shows only while the hero is dead.
            this._alertCanvasGroup.gameObject.SetActive(value.IsDead);
        }

        private void SetEquipmentContents(ValiantEquipmentContentModel[] value)
        {
            this._equipmentListView.DataContext = value;
        }

        private void SetEquipmentSuites(ObservableCollection<EquipmentSuite> value)
        {
            this._suiteListView.DataContext = value;
        }

        private void SetCanUseSkillPoint(bool value)
        {
            this._skillUpIconCanvasGroup.alpha = value ? 1 : 0;
        }

        private void SetValiantHeaderContentModel(ValiantHeaderContentModel value)
        {
            this._valiantHeaderContent.DataContext = value;
        }

        private void SetHasUnreadFriendshipPointStory(bool value)
        {
            this._unreadStoryIconCanvasGroup.alpha = value ? 1 : 0;
        }

        private void SetHasUnreadCurrentValiantFriendshipPointStory(bool value)
        {
            var badge = this._currentValiantStoryButton.GetComponentInChildren<CommonBadge>();
            // The badge shows "!" for an unread story and is cleared otherwise.
            badge.SetData(value ? "!" : string.Empty);
        }

        private void SetHasVisibleSkin(bool value)
        {
            this._skinButton.gameObject.SetActive(value);
        }

        private string Format(TimeSpan ts)
        {
            return ts.Format();
        }

        /// <summary>
        /// Completes on the next click of the status button, or ends when the token is cancelled.
        /// </summary>
        public Task AwaitStatusButton(CancellationToken ct)
        {
            return this.StatusButton.Click.ToFirstTask(ct);
        }

        public Task AwaitSkillButton(CancellationToken ct)
        {
            return this.SkillButton.Click.ToFirstTask(ct);
        }

        public Task AwaitValiantStoryButton(CancellationToken ct)
        {
            return this.StoryButton.Click.ToFirstTask(ct);
        }

        public Task AwaitValiantSelectionButton(CancellationToken ct)
        {
            return this.ValiantSelectionButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// A missing hero completes at once, so the caller does not wait for a status signal.
        /// </summary>
        public Task AwaitHeroStatusChanged(CancellationToken ct)
        {
            if (this._isInvalid)
            {
                return Task.CompletedTask;
            }

            return _heroStatusChanged.ToFirstTask(ct);
        }

        public Task AwaitSkinSelection(CancellationToken ct)
        {
            return _skinButton.Click.ToFirstTask(ct);
        }

        public Task<ValiantEquipmentSuiteMenuResult> AwaitEquipmentSuiteSymbolSelection(CancellationToken ct)
        {
            return _suiteSymbolSelectionButtonClicked.ToFirstTask(ct);
        }

        public Task<EquipmentSlot> AwaitEquipmentSlotSelected(CancellationToken ct)
        {
            // Completes with the slot of the next clicked equipment item.
            return this.EquipmentClicked.ToFirstTask(ct).OnSuccess(x => x.Slot);
        }

        public Task<EquipmentSlot> AwaitEquipmentChanging(CancellationToken ct)
        {
            // Completes with the slot of the next held equipment item.
            return this.EquipmentHeld.ToFirstTask(ct).OnSuccess(x => x.Slot);
        }

        public Task AwaitCurrentValaintStorySelection(CancellationToken ct)
        {
            return _currentValiantStoryButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Sets the gap so that two cells and the padding fill the page width. For example, a width
        /// of 700, padding of 40 and cells 300 wide give a gap of 700 - 40 - 600 = 60.
        /// </summary>
        private void OnRectTransformDimensionsChange()
        {
            var myRect = GetComponent<RectTransform>().rect;
            var grid = this._equipmentListView.GetComponent<GridLayoutGroup>();
            var padding = grid.padding.horizontal;
            var cellSize = grid.cellSize;
            var space = grid.spacing;
            space.x = myRect.width - padding - cellSize.x * 2;
            grid.spacing = space;
        }

        public void OnCaching()
        {
            this._backgroundCanvasContent.MoveBackFromBackground();
        }

        public void OnRecycled()
        {
            this._backgroundCanvasContent.MoveToBackground();
        }

        /// <summary>
        /// Shows the dialog of the model made for the set (the dialog the url names), until it closes
        /// with its result, the model answers, or the closing signal comes (then no result).
        /// </summary>
        private async Task<ValiantEquipmentSuiteMenuResult> ShowDialog<TModel>(EquipmentSuite target, string url, bool isModal,
            Func<IObserver<ValiantEquipmentSuiteMenuResult>, TModel> createModel, Func<TModel, IObservable<AsyncVoid>> closing)
        {
            // The model is given this subject as its observer, so a result it sends wins over the
            // dialog's own result.
            var answered = new Subject<ValiantEquipmentSuiteMenuResult>();
            var model = createModel(answered);
            // The token is linked to NavigationToken, so leaving the page closes the dialog, and
            // the closing signal cancels it too.
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(NavigationToken))
            using (closing(model).Subscribe(_ => cts.Cancel()))
            {
                var answer = answered.ToFirstTask(cts.Token, true);
                var group = this.GetDialogGroup();
                var shown = isModal ? group.ShowModalResultDialogAsync<ValiantEquipmentSuiteMenuResult>(model, cts.Token) : group.ShowResultDialogAsync<ValiantEquipmentSuiteMenuResult>(model, cts.Token);
                var first = await Task.WhenAny(answer, shown);
                // Cancelling after the first task ends closes the dialog or stops the answer wait,
                // whichever is still running.
                cts.Cancel();
                // A cancelled first task gives null; otherwise its result is returned.
                return first.IsCanceled ? null : await first;
            }
        }

        /// <summary>
        /// Shows a dialog whose result is not needed; it is closed when NavigationToken is
        /// cancelled.
        /// </summary>
        private Task ShowDialog<TModel>(EquipmentSuite target, string url, bool isModal, Func<TModel> createModel)
        {
            var group = this.GetDialogGroup();
            return isModal ? group.ShowModalDialogAsync(createModel(), NavigationToken) : group.ShowDialogAsync(createModel(), NavigationToken);
        }
    }
}
