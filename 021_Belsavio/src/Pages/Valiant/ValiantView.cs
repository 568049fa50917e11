/*
 * Drives the main hero screen: a 3D actor that reacts to taps, life and energy gauges with
 * recovery times, equipment and equipment-suite lists, badge icons and four footer buttons.
 * OnStart applies each property of the bound page model and re-applies it when the model raises a
 * change for that name. SetBindingThis runs for each binding and attaches click, level-up and tap
 * handlers to DataContextDisposables, along with a cancellation source and a cleanup step that
 * hides the actor. SetValiant either reuses the cached actor prefab or reloads it, and a version
 * counter discards loads that finish after a newer one. The owning page awaits the Await methods
 * to learn which footer button was pressed or when the hero becomes dead or collapsed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantPageModel))]
    public class ValiantView : CommonView,
            IComposite,
            IDataContextType,
            IAssetConsumer,
            IAudioConsumer,
            IConsumableDialogUser,
            IDialogUser,
            IGoldConsumptionDialogUser,
            IValiantLevelupConfirmDialogUser,
        ICommonSuppressibleDialogUser
    {
        /// <summary>
        /// Groups the icon, slider and value text of one gauge; the life and energy gauges each use
        /// one.
        /// </summary>
        [Serializable]
        private struct SliderProperty
        {
            [SerializeField]
            private Image _icon;

            [SerializeField]
            private Slider _slider;

            [SerializeField]
            private Text _value;

            public Image Icon
            {
                get { return _icon; }
                set { _icon = value; }
            }

            public Slider Slider
            {
                get { return _slider; }
                set { _slider = value; }
            }

            public Text Value
            {
                get { return _value; }
                set { _value = value; }
            }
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
        /// <summary>
        /// Read by index: 0 status, 1 skill, 2 story, 3 hero selection (see the properties under
        /// Footer button).
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;

        /// <summary>
        /// Created anew in each SetBindingThis and cancelled when that binding's disposables run;
        /// ReloadValiantImage uses its token to drop loads that finish after the binding ended.
        /// </summary>
        private CancellationTokenSource _datacontextChangedCts;
        /// <summary>
        /// Signalled by SetValiant when the hero is dead or collapsed; AwaitHeroStatusChanged turns
        /// it into a task.
        /// </summary>
        private Subject<Null> _heroStatusChanged = new Subject<Null>();

        /// <summary>
        /// Image id of the cached prefab, so SetValiant can reuse the prefab when the id has not
        /// changed.
        /// </summary>
        private int _valiantImageId;
        /// <summary>
        /// Raised on each reload; a load that completes with an older number is discarded.
        /// </summary>
        private int _valiantLoadVersion;
        private GameObject _valiantPrefab;
        private Animator _valiantAnimator;

        #region Properties
        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantPageModel); }
        }

        public ValiantPageModel ViewModel
        {
            get { return (ValiantPageModel)DataContext; }
        }
        #endregion

        #region OnStart
        private void OnStart()
        {
            // Same pattern as the initial block at the end: bind, then push every property into
            // its setter.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetBindingThis(this.ViewModel);

                this.SetValiant(ViewModel?.Valiant);
                this.SetRecoverableStatus(ViewModel?.RecoverableStatus);
                this.SetEquipmentContents(ViewModel?.EquipmentContents);
                this.SetCanUseSkillPoint(ViewModel != null && ViewModel.CanUseSkillPoint);
                this.SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
                this.SetHasUnreadFriendshipPointStory(ViewModel != null && ViewModel.HasUnreadFriendshipPointStory);
                this.SetEquipmentSuites(ViewModel?.EquipmentSuites);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Valiant":
                        SetValiant(ViewModel?.Valiant);
                        break;
                    case "RecoverableStatus":
                        SetRecoverableStatus(ViewModel?.RecoverableStatus);
                        break;
                    case "EquipmentContents":
                        SetEquipmentContents(ViewModel?.EquipmentContents);
                        break;
                    case "CanUseSkillPoint":
                        SetCanUseSkillPoint(ViewModel != null && ViewModel.CanUseSkillPoint);
                        break;
                    case "ValiantHeaderContentModel":
                        SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
                        break;
                    case "HasUnreadFriendshipPointStory":
                        SetHasUnreadFriendshipPointStory(ViewModel != null && ViewModel.HasUnreadFriendshipPointStory);
                        break;
                    // These names are accepted but need no UI update here; level changes come
                    // through the LevelChanged observable subscribed in SetBindingThis.
                    case "GroupModel":
                        break;
                    case "EquipmentSuites":
                        SetEquipmentSuites(ViewModel?.EquipmentSuites);
                        break;
                    case "CanLevelUp":
                        break;
                    case "LevelChanged":
                        break;
                }
            });

            // Applies a model already present when OnStart runs, since DataContextChanged only
            // reports later changes.
            if (ViewModel != null)
            {
                SetBindingThis(this.ViewModel);

                this.SetValiant(ViewModel?.Valiant);
                this.SetRecoverableStatus(ViewModel?.RecoverableStatus);
                this.SetEquipmentContents(ViewModel?.EquipmentContents);
                this.SetCanUseSkillPoint(ViewModel != null && ViewModel.CanUseSkillPoint);
                this.SetValiantHeaderContentModel(ViewModel?.ValiantHeaderContentModel);
                this.SetHasUnreadFriendshipPointStory(ViewModel != null && ViewModel.HasUnreadFriendshipPointStory);
                this.SetEquipmentSuites(ViewModel?.EquipmentSuites);
            }
        }
        #endregion


        #region Footer button
        /// <summary>
        /// These need at least four entries in _footerButtons; a shorter list throws
        /// ArgumentOutOfRangeException on access.
        /// </summary>
        private CommonButton StatusButton { get { return _footerButtons[0]; } }
        private CommonButton SkillButton { get { return _footerButtons[1]; } }
        private CommonButton StoryButton { get { return _footerButtons[2]; } }
        private CommonButton ValiantSelectionButton { get { return _footerButtons[3]; } }
        #endregion


        /// <summary>
        /// Each access builds a new projection with the click sound inside it, so the sound plays
        /// once per subscriber per click.
        /// </summary>
        public IObservable<ValiantEquipmentContentModel> EquipmentClicked
        {
            get
            {
                return _equipmentListView.ItemClicked
                    .Select(x =>
                    {
                        this.Play(SoundEffectNames.OkSmall).FireAndForget();
                        // Throws InvalidCastException if the list holds items of any other type.
                        return (ValiantEquipmentContentModel)x.EventArgs.Item;
                    });
            }
        }

        /// <summary>
        /// Same projection as EquipmentClicked, but for a long press on an item.
        /// </summary>
        public IObservable<ValiantEquipmentContentModel> EquipmentHeld
        {
            get
            {
                return _equipmentListView.ItemHeld
                    .Select(x =>
                    {
                        this.Play(SoundEffectNames.OkSmall).FireAndForget();
                        return (ValiantEquipmentContentModel)x.EventArgs.Item;
                    });
            }
        }


        protected override void StartInternal()
        {
            base.StartInternal();

            // Binds before the asset manager check, so the model is applied even when the rest of
            // setup is skipped.
            OnStart();

            var assetManager = this.GetAssetManager();
            // Without an asset manager, returns before the button names, gauge icons and
            // suite-scroll handlers are set up.
            if (assetManager == null) return;

            SkillButton.Name = "SkillButton";
            StoryButton.Name = "StoryButton";
            _lifeRecoveryButton.Name = "LifeButton";

            _lifeProperty.Icon.SetParameterCodeIconAsync(assetManager, ParameterCode.Life);
            _energyProperty.Icon.SetParameterCodeIconAsync(assetManager, ParameterCode.Energy);

            // Whenever the suite content changes size, the scroll snaps back to the left end.
            Disposables.Add(
                _suiteScrollRect.content.OnRectTransformDimensionsChangeAsObservable()
                    .Subscribe(_ => _suiteScrollRect.horizontalNormalizedPosition = 0)
            );

            // Scrolling is on only while the scrollbar handle is shorter than the track, meaning
            // the content is wider than the view. Example: size 0.6 and value 0 hide the prev
            // arrow and show next; value 1 does the reverse. At size 1 or more, scrolling is off
            // and the arrow alphas keep their last values.
            var bar = _suiteScrollRect.horizontalScrollbar;
            Disposables.Add(
                _suiteScrollRect.OnValueChangedAsObservable().Subscribe(value =>
                {
                    _suiteScrollRect.horizontal = bar.size < 1f;
                    if (_suiteScrollRect.horizontal)
                    {
                        _suitePrevGroup.alpha = bar.value == 0f ? 0 : 1;
                        _suiteNextGroup.alpha = bar.value == 1f ? 0 : 1;
                    }
                })
            );
            Disposables.Add(
                _suiteListView.ItemClicked.Subscribe<EquipmentSuite>(result =>
                    {
                        this.Play(SoundEffectNames.ChangeEquipmentSlot);
                    })
                );
        }

        /// <summary>
        /// Labels are set on every enable, so they are refreshed each time the view is shown.
        /// </summary>
        protected override void OnEnableInternal()
        {
            base.OnEnableInternal();

            StatusButton.Label = ScriptLocalization.TermDefinition_ValiantView.Status;
            SkillButton.Label = ScriptLocalization.TermDefinition_Common.Skill;
            StoryButton.Label = ScriptLocalization.TermDefinition_Common.Story;
            ValiantSelectionButton.Label = ScriptLocalization.TermDefinition_Common.ChangeHero;
            _alertText.text = ScriptLocalization.TermDefinition_ValiantView.YouAreUnableToFightCannotStartMarchUntilLifeFullyRecovers;
        }

        private void SetBindingThis(ValiantPageModel value)
        {
            // The source belongs to this binding only; the first disposable cancels it so pending
            // actor loads are discarded.
            this._datacontextChangedCts = new CancellationTokenSource();
            this.DataContextDisposables.Add(() => this._datacontextChangedCts.Cancel());
            // The actor is hidden, not destroyed, so a later binding with the same image id can
            // show it again without reloading.
            this.DataContextDisposables.Add(() =>
            {
                if (this._valiantPrefab != null) this._valiantPrefab.gameObject.SetActive(false);
            });

            this.DataContextDisposables.Add(
                _lifeRecoveryButton.Click.Subscribe(() =>
                {
                    // Opens the life-recovery consumable dialog for this binding's hero; the
                    // button is disabled while life is full (see SetRecoverableStatus).
                    this.GetConsumableDialogManager().ShowValiantLifeAsync(value.Valiant.Id).FireAndForget();
                })
            );

            this.DataContextDisposables.Add(
                value.LevelChanged.Subscribe(v =>
                {
                    // The model decides whether a level change is worth confirming; otherwise the
                    // event is ignored.
                    if (value.CanShowValiantLevelupConfirmDialog)
                        this.ShowValiantLevelupConfirmDialogAsync().FireAndForget();
                })
            );

            // Scan emits running tap totals 1, 2, 3… and Skip(1) drops the first. The first tap is
            // silent, taps 2 to 9 play the normal voice and tap 10 onward plays the high one. The
            // count starts over with each binding because this chain is subscribed anew in
            // SetBindingThis.
            var touchCount = _heroContainer.Click
                .AsObservable()
                .Select(_ => 1)
                .Scan(0, (a, c) => a + c)
                .Skip(1);

            this.DataContextDisposables.Add(
                touchCount.Subscribe(count =>
                {
                    var high = count >= 10;
                    var player = this.PlayVoice(high ? VoiceType.ValiantMausHigh : VoiceType.ValiantMau);

                    if (_valiantAnimator != null)
                    {
                        var type = FacialType.Mau.ToString();
                        // Fires the Mau trigger only when the animator has a parameter whose name
                        // contains it. When a voice player exists, the face returns to Default
                        // after the voice task finishes.
                        var hasMau = _valiantAnimator.parameters.Where(x => x.name.Contains(type)).Any();
                        if (hasMau)
                        {
                            _valiantAnimator.SetTrigger(FacialType.Mau.ToString());
                            if (player != null)
                            {
                                player.Task.Then(_ => _valiantAnimator.SetTrigger("Default"), this).FireAndForget();
                            }
                        }
                    }
                }));

            // The greeting is skipped during the single-player tutorial and when the level-up
            // dialog is due, so it does not play alongside either.
            if (!value.GroupModel.QuestModel.IsSinglePlayerTutorial && !value.GroupModel.CanShowValiantLevelupConfirmDialog)
            {
                this.PlayGreetingVoice();
            }
        }

        /// <summary>
        /// A dead or collapsed hero only signals _heroStatusChanged and returns, leaving the actor
        /// as it was. Any other status reuses the cached prefab or loads a new one.
        /// </summary>
        private void SetValiant(Belsavio.DataModels.Valiant value)
        {
            var statusType = ((ValiantHero)value).StatusType;
            if ((statusType == HeroStatusType.Dead) || (statusType == HeroStatusType.Collapse))
            {
                _heroStatusChanged.OnNext(null);
                return;
            }
            var imageId = value.ImageId;
            if (_valiantPrefab != null && _valiantImageId == imageId)
            {
                // いたらもらう
                _valiantPrefab.gameObject.SetActive(true);
            }
            else
            {
                // 新規ロード
                ReloadValiantImage(imageId);
            }
        }

        /// <summary>
        /// The old actor is destroyed before the new load starts. Its fields are replaced only when
        /// a load succeeds, is still current and its token is not cancelled. Example: load A gets
        /// version 1 and load B gets 2; if A finishes after B started, 1 differs from 2 and A's
        /// object is destroyed.
        /// </summary>
        private void ReloadValiantImage(int imageId)
        {
            if (_valiantPrefab != null)
                Destroy(_valiantPrefab.gameObject); // 前の画像あれば壊して
            var ct = _datacontextChangedCts.Token;
            var version = ++_valiantLoadVersion;
            _heroContainer.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), imageId, ct).OnSuccess(obj =>
            {
                if (ct.IsCancellationRequested || version != _valiantLoadVersion)
                {
                    Destroy(obj);
                    return;
                }
                _valiantImageId = imageId;
                _valiantPrefab = obj;
                _valiantAnimator = obj.GetComponent<Animator>();
            }).FireAndForget();
        }

        private void SetRecoverableStatus(ValiantPageModel.ValiantRecoverableStatusModel value)
        {
            // A null status leaves the gauges unchanged.
            if (value == null) return;
            _lifeRecoveryButton.Interactable = !value.Life.IsFull;

            _lifeProperty.Value.text = value.Life.FormatFraction();
            // Each slider's range is the gauge's capacity, so the fill shows current out of
            // capacity.
            _lifeProperty.Slider.maxValue = value.Life.Capacity;
            _lifeProperty.Slider.value = value.Life.Current;

            _lifeRecoveryText.text = Format(value.Life.RecoveryTime);

            _energyProperty.Value.text = value.Energy.FormatFraction();
            _energyProperty.Slider.maxValue = value.Energy.Capacity;
            _energyProperty.Slider.value = value.Energy.Current;
            _energyRecoveryText.text = Format(value.Energy.RecoveryTime);

            // The alert about being unable to march shows only while the model marks the hero as
            // dead.
            _alertCanvasGroup.gameObject.SetActive(value.IsDead);
        }

        private void SetEquipmentContents(ValiantEquipmentContentModel[] value)
        {
            _equipmentListView.ItemsSource = value;
        }

        private void SetEquipmentSuites(ObservableCollection<EquipmentSuite> value)
        {
            _suiteListView.ItemsSource = value;
        }

        private void SetCanUseSkillPoint(bool value)
        {
            _skillUpIconCanvasGroup.alpha = (value) ? 1 : 0;
        }

        private void SetValiantHeaderContentModel(ValiantHeaderContentModel value)
        {
            this._valiantHeaderContent.DataContext = value;
        }

        private void SetHasUnreadFriendshipPointStory(bool value)
        {
            _unreadStoryIconCanvasGroup.alpha = value ? 1 : 0;
        }

        /// <summary>
        /// Passes through to the TimeSpan Format extension, used for both recovery times.
        /// </summary>
        private string Format(TimeSpan ts)
        {
            return ts.Format();
        }

        public Task AwaitStatusButton(CancellationToken ct)
        {
            return StatusButton.Click.ToFirstTask(ct);
        }

        public Task AwaitSkillButton(CancellationToken ct)
        {
            return SkillButton.Click.ToFirstTask(ct);
        }

        public Task AwaitStoryButton(CancellationToken ct)
        {
            return StoryButton.Click.ToFirstTask(ct);
        }

        public Task AwaitValiantSelectionButton(CancellationToken ct)
        {
            return ValiantSelectionButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completes on the next dead or collapsed status passed to SetValiant after this call, or
        /// follows ct.
        /// </summary>
        public Task AwaitHeroStatusChanged(CancellationToken ct)
        {
            return _heroStatusChanged.ToFirstTask(ct);
        }

        /// <summary>
        /// Unity calls this when this view's rect changes size. It sets the horizontal gap so two
        /// equipment cells plus padding fill the width. Example: width 700, padding 40 and cell
        /// width 300 give a spacing of 700 − 40 − 600 = 60. A width below padding plus two cells
        /// gives a negative gap.
        /// </summary>
        private void OnRectTransformDimensionsChange()
        {
            var r = GetComponent<RectTransform>().rect;
            var grid = _equipmentListView.GetComponent<GridLayoutGroup>();
            var horizontalPadding = grid.padding.horizontal;
            var cellSize = grid.cellSize;
            var spacing = grid.spacing;
            spacing.x = r.width - horizontalPadding - (cellSize.x * 2);
            grid.spacing = spacing;
        }
    }
}
