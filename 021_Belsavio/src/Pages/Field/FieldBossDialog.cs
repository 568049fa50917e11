/*
 * Shows one field boss in a dialog (image, name, level, life, remaining time, combo bonus, side
 * info, march details) and lets the player bookmark it, request help, open rankings or a menu, and
 * march against it. OnStart pushes every model property into the view through the Set* methods,
 * both when the data context changes and when single properties change. SetBindingThis wires each
 * button to a coroutine and keeps the subscriptions in DataContextDisposables. Marching goes
 * through StartFieldBossMarchIterator, a chain of checks and confirmations that can stop at any
 * step and only reaches MarchFieldBossAsync when all of them pass. The dialog then closes with the
 * march result.
 */
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Controls;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Color = UnityEngine.Color;
using UnityEngine.UI;
using WelneLio.Audio;
using Belsavio.Dialog;
using Belsavio.Views.Ranking;
using Belsavio.Views.Hero;
using System.Threading;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation;
using Belsavio.Pages;
using Belsavio.Pages.March;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldBossDialogModel))]
    public class FieldBossDialog : ResultDialogBase<FieldBossDialogResult>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IFieldPositionNavigatableDialogUser, IGlobalPositionUser, IGoldConsumptionDialogUser, IHelpDialogUser
    {
        [SerializeField]
        private CommonButton _bookmarkButton;
        [SerializeField]
        private GameObject _sideInfoTextGroup;
        [SerializeField]
        private Text _sideInfoText;
        [SerializeField]
        private CommonButton _repeatAttackButton;
        /// <summary>
        /// Two entries are read by index: [0] is shown while auto repeat attack is on and [1] while
        /// it is off, so the list needs at least two items.
        /// </summary>
        [SerializeField]
        private List<Text> _repeatAttackTexts;
        [SerializeField]
        private CommonButton _menuButton;
        [SerializeField]
        private RawImage _bossImage;
        [SerializeField]
        private Text _conditionText;
        [SerializeField]
        private GameObject _bonusGroup;
        [SerializeField]
        private Text _bonusText;
        [SerializeField]
        private Text _bossNameText;
        [SerializeField]
        private Text _levelLabelText;
        [SerializeField]
        private Text _levelText;
        [SerializeField]
        private Slider _lifeSlider;
        [SerializeField]
        private Text _bossRemainderTimeText;
        /// <summary>
        /// The three object lists below are switched on by SetMode depending on the boss mode.
        /// SetMode only activates objects and never deactivates them.
        /// </summary>
        [SerializeField]
        private List<GameObject> _normalObjects;
        [SerializeField]
        private List<GameObject> _awakeningObjects;
        [SerializeField]
        private List<GameObject> _summoningObjects;
        /// <summary>
        /// Turned off when the dialog is closing, and their emission rate is set to zero by
        /// SetIsInvalid.
        /// </summary>
        [SerializeField]
        private List<ParticleSystem> _effectParticles;
        [SerializeField]
        private Image _typeIconImage;
        [SerializeField]
        private GameObject _marchInfoGroup;
        [SerializeField]
        private HeroMarchInfo _heroMarchInfo;
        [SerializeField]
        private Text _marchTimeLabelText;
        [SerializeField]
        private Text _marchTimeValueText;
        [SerializeField]
        private Text _attackGainLabelText;
        [SerializeField]
        private Image _attackGainIconImage;
        [SerializeField]
        private Text _attackGainValueText;
        [SerializeField]
        private Image _requiredEnergyIconImage;
        /// <summary>
        /// Used as the icon next to the march button text when the button type is Protection, in
        /// place of the energy icon.
        /// </summary>
        [SerializeField]
        private Sprite _timeIconSprite;
        [SerializeField]
        private Text _requiredEnergyText;
        [SerializeField]
        private GradientOutline _requiredEnergyOutline;
        /// <summary>
        /// Read by index through the properties RewardButton through TimeAttackInfoButton, so it
        /// needs at least five entries in that order.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _sideButtons;
        /// <summary>
        /// Index 0 is the march button and index 1 the help request button.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;
        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// Copied from the model in SetBindingThis and read by ChangeState. SetBindingThis must
        /// therefore run before SetRequiredCondition, or the help button would use a stale value.
        /// </summary>
        private bool _canHelpRequest;
        /// <summary>
        /// Holds the march coroutine started from the march button so that a second click does
        /// nothing while a march is still running.
        /// </summary>
        private Task _marchTask;

        Type IDataContextType.DataContextType => typeof(FieldBossDialogModel);
        public FieldBossDialogModel ViewModel => (FieldBossDialogModel)DataContext;

        /// <summary>
        /// Applies the whole model in a fixed order: when the data context changes, once at start
        /// if a model is already set, and property by property on change notifications.
        /// SetBindingThis always comes first because it sets _canHelpRequest, which the later
        /// SetRequiredCondition call needs.
        /// </summary>
        private void OnStart()
        {
            // A null model after a context change leaves the view as it was; nothing is cleared.
            DataContextChanged.Subscribe(dc => {
                if (ViewModel == null) {
                    return;
                }
                SetBindingThis(ViewModel);
                SetRequiredCondition(ViewModel?.RequiredCondition);
                SetLife(ViewModel?.Life);
                SetSummonInfo(ViewModel?.SummonInfo);
                SetTimeAttackInfo(ViewModel?.TimeAttackInfo);
                SetComboBonus(ViewModel?.ComboBonus);
                SetBossDetail(ViewModel?.BossDetail);
                SetBossAttackGain(ViewModel == null ? 0 : ViewModel.BossAttackGain);
                SetIsInvalid(ViewModel == null ? false : ViewModel.IsInvalid);
                SetIsAutoRepeatAttackEnabled(ViewModel == null ? false : ViewModel.IsAutoRepeatAttackEnabled);
                SetButtonInfo(ViewModel == null ? default(FieldBossDialogModel.MarchButtonInfo) : ViewModel.ButtonInfo);
                SetIsWatching(ViewModel == null ? false : ViewModel.IsWatching);
                SetHeroMarchInfoModel(ViewModel?.HeroMarchInfoModel);
                SetMarchTime(ViewModel == null ? default(TimeSpan?) : ViewModel.MarchTime);
            });
            // Maps each changed property name to the setter that redraws it. Names whose case body
            // is empty have no direct view effect here; they are read only when a button handler
            // or the march flow runs.
            SourcePropertyChangedEvent.Subscribe(value => {
                switch (value.EventArgs.PropertyName) {
                    case nameof(FieldBossDialogModel.RequiredCondition): {
                        SetRequiredCondition(ViewModel?.RequiredCondition);
                        break;
                    }
                    case nameof(FieldBossDialogModel.Life): {
                        SetLife(ViewModel?.Life);
                        break;
                    }
                    case nameof(FieldBossDialogModel.SummonInfo): {
                        SetSummonInfo(ViewModel?.SummonInfo);
                        break;
                    }
                    case nameof(FieldBossDialogModel.TimeAttackInfo): {
                        SetTimeAttackInfo(ViewModel?.TimeAttackInfo);
                        break;
                    }
                    case nameof(FieldBossDialogModel.ComboBonus): {
                        SetComboBonus(ViewModel?.ComboBonus);
                        break;
                    }
                    case nameof(FieldBossDialogModel.BossDetail): {
                        SetBossDetail(ViewModel?.BossDetail);
                        break;
                    }
                    // CanHelpRequest is only picked up again through SetBindingThis on a context
                    // change, so a change notification for it alone does not update
                    // _canHelpRequest.
                    case nameof(FieldBossDialogModel.CanHelpRequest): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.BossAttackGain): {
                        SetBossAttackGain(ViewModel == null ? 0 : ViewModel.BossAttackGain);
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsInvalid): {
                        SetIsInvalid(ViewModel == null ? false : ViewModel.IsInvalid);
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsAdditionalAttackEnabled): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.AttackCount): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsLimitedAdditionalAttackCount): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.CanAutoRepeatAttack): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsAutoRepeatAttackEnabled): {
                        SetIsAutoRepeatAttackEnabled(ViewModel == null ? false : ViewModel.IsAutoRepeatAttackEnabled);
                        break;
                    }
                    case nameof(FieldBossDialogModel.ButtonInfo): {
                        SetButtonInfo(ViewModel == null ? default(FieldBossDialogModel.MarchButtonInfo) : ViewModel.ButtonInfo);
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsAutoEnergyUse): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.WorldId): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsWatching): {
                        SetIsWatching(ViewModel == null ? false : ViewModel.IsWatching);
                        break;
                    }
                    case nameof(FieldBossDialogModel.RequiredEnergy): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsMarchMax): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.ValiantId): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.IsTooFarToMarch): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.MaxMarchDistance): {
                        break;
                    }
                    case nameof(FieldBossDialogModel.HeroMarchInfoModel): {
                        SetHeroMarchInfoModel(ViewModel?.HeroMarchInfoModel);
                        break;
                    }
                    case nameof(FieldBossDialogModel.MarchTime): {
                        SetMarchTime(ViewModel == null ? default(TimeSpan?) : ViewModel.MarchTime);
                        break;
                    }
                    case nameof(FieldBossDialogModel.IntersectsTeleportAreas): {
                        break;
                    }
                }
            });
            // Covers a model that was assigned before the dialog started, when no
            // DataContextChanged event fires for it.
            if (ViewModel != null) {
                SetBindingThis(ViewModel);
                SetRequiredCondition(ViewModel?.RequiredCondition);
                SetLife(ViewModel?.Life);
                SetSummonInfo(ViewModel?.SummonInfo);
                SetTimeAttackInfo(ViewModel?.TimeAttackInfo);
                SetComboBonus(ViewModel?.ComboBonus);
                SetBossDetail(ViewModel?.BossDetail);
                SetBossAttackGain(ViewModel == null ? 0 : ViewModel.BossAttackGain);
                SetIsInvalid(ViewModel == null ? false : ViewModel.IsInvalid);
                SetIsAutoRepeatAttackEnabled(ViewModel == null ? false : ViewModel.IsAutoRepeatAttackEnabled);
                SetButtonInfo(ViewModel == null ? default(FieldBossDialogModel.MarchButtonInfo) : ViewModel.ButtonInfo);
                SetIsWatching(ViewModel == null ? false : ViewModel.IsWatching);
                SetHeroMarchInfoModel(ViewModel?.HeroMarchInfoModel);
                SetMarchTime(ViewModel == null ? default(TimeSpan?) : ViewModel.MarchTime);
            }
        }

        /// <summary>
        /// Each button is a fixed slot in _sideButtons or _footerButtons; changing the list order
        /// in the prefab changes which handler a button gets.
        /// </summary>
        private CommonButton RewardButton => _sideButtons[0];
        private CommonButton AllianceRankingButton => _sideButtons[1];
        private CommonButton UserRankingButton => _sideButtons[2];
        private CommonButton SummonInfoButton => _sideButtons[3];
        private CommonButton TimeAttackInfoButton => _sideButtons[4];
        private CommonButton MarchButton => _footerButtons[0];
        private CommonButton HelpRequestButton => _footerButtons[1];
        /// <summary>
        /// Sets the fixed localized labels, button names and the attack-gain icon once, independent
        /// of any model.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _levelLabelText.text = ScriptLocalization.TermDefinition_Common.Level;
            _marchTimeLabelText.text = ScriptLocalization.TermDefinition_FieldBossDialog.MarchDuration;
            _attackGainLabelText.text = ScriptLocalization.TermDefinition_FieldBossDialog.AttackPoint;
            HelpRequestButton.Label = ScriptLocalization.TermDefinition_Common.ReinforcementRequest;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // The march button is silent on click. StartFieldBossMarchIterator plays StartMarch
            // itself, only after every check has passed.
            MarchButton.Sound = SoundEffectNames.Nil;
            MarchButton.Name = "MarchButton";
            HelpRequestButton.Name = "HelpRequestButton";
            _menuButton.Name = "FieldBossMenuButton";

            // The icon loads in the background; the dialog does not wait for it.
            _attackGainIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.BossAttack).FireAndForget();

            // In recording mode the bookmark button is hidden.
            _bookmarkButton.gameObject.SetActive(!this.GetDataBagValue<RecordingSetting>().IsRecordingMode);
        }

        /// <summary>
        /// Runs the base start logic before OnStart, so the subscriptions are made after the base
        /// class has set itself up.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        /// <summary>
        /// Merges both ranking buttons into one stream and tags each click with its target, so a
        /// single handler opens the ranking dialog for either.
        /// </summary>
        IObservable<RankingTarget> RankingButtonClicked => 
            UserRankingButton.Click.Select(_ => RankingTarget.User)
            .Merge(AllianceRankingButton.Click.Select(_ => RankingTarget.Alliance));

        /// <summary>
        /// Wires all per-model behaviour: the remaining-time timer, every button handler, the
        /// mode-specific objects, the type icon and the auto repeat state. Every subscription goes
        /// into DataContextDisposables.
        /// </summary>
        void SetBindingThis(FieldBossDialogModel value)
        {
            _canHelpRequest = value.CanHelpRequest;

            // 残り時間については描画初期と更新時は同じため、差分変更をバラバラに行うのが難しいためtimerで更新する
            if (value.BossDetail.ShowsRemainder) {
                // Draws the time once at once; the interval update then redraws it every second
                // from the same model instance.
                UpdateRemainderTime(value);
                AddIntervalUpdateForDataContext(() => UpdateRemainderTime(value), TimeSpan.FromSeconds(1), true);
            }

            // ブックマークにする
            DataContextDisposables.Add(_bookmarkButton.Click.Subscribe(_ => {
                TaskHelper.StartCoroutine(ShowFieldPositionNavigatableDialogIterator(value), null).FireAndForget();
            }));

            DataContextDisposables.Add(HelpRequestButton.Click.Subscribe(_ => {
                TaskHelper.StartCoroutine(HelpIterator(value), null).FireAndForget();
            }));

            // フィールドボス人メニュー
            DataContextDisposables.Add(_menuButton.Click.Subscribe(_ => {
                TaskHelper.StartCoroutine(ShowMenuDialogIterator(value.BossDetail.FieldBoss, value), null).FireAndForget();
            }));

            // 報酬プレビューボタン押下時
            DataContextDisposables.Add(RewardButton.Click.Subscribe(_ => {
            }));

            _returnButton.Sound = SoundEffectNames.Cancel;
            // Result is preset to the value the back button closes with, Invalid for an invalid
            // boss and Cancel otherwise.
            Result = GetCancelResult(value);
            DataContextDisposables.Add(_returnButton.Click.Subscribe(_ => {
                Close(GetCancelResult(value));
            }));

            DataContextDisposables.Add(MarchButton.Click.Subscribe(_ => {
                // Re-entry guard: while a previous march coroutine has not completed, the click is
                // ignored, so two marches cannot start from one dialog.
                if (_marchTask != null && !_marchTask.IsCompleted) {
                    return;
                }
                _marchTask = TaskHelper.StartCoroutine(StartFieldBossMarchIterator(value, NavigationToken), null);
                _marchTask.FireAndForget();
            }));
            
            DataContextDisposables.Add(RankingButtonClicked.Subscribe(type =>
            {
                TaskHelper.StartCoroutine(ShowRankingDialogIterator(value, type), null).FireAndForget();
            }));
            
            // The mode comes from the boss detail, and SetMode both toggles the mode objects and
            // subscribes the matching info button.
            var mode = FieldBossDialogModel.GetMode(value.BossDetail);
            SetMode(value, mode);
            
            var bossType = value.BossDetail.FieldBoss.FieldBossMaster.BossType;
            // Started without waiting or FireAndForget; the icon appears whenever the load ends.
            _typeIconImage.SetFieldBossTypeIconAsync(this.GetAssetManager(), bossType);

            // 非表示にした際にパーティクルを止める
            DataContextDisposables.Add(Closing.Subscribe(_ => {
                foreach (var effect in _effectParticles) {
                    effect.gameObject.SetActive(false);
                }
            }));

            // 協力派遣ボタンの表示切り替え
            var autoAttacker = this.GetDataBagValue<AutoFieldBossAttacker>();
            // Visibility comes from CanAutoRepeatAttack. The enabled flag below is true only when
            // the shared auto attacker's Target is this same boss by Id; a null Target gives
            // false.
            _repeatAttackButton.IsVisible = value.CanAutoRepeatAttack;
            value.IsAutoRepeatAttackEnabled = autoAttacker.Target != null && autoAttacker.Target.FieldBoss.Id == value.BossDetail.FieldBoss.Id;

            DataContextDisposables.Add(_repeatAttackButton.Click.Subscribe(_ => {
                TaskHelper.StartCoroutine(ShowConfirmAutoRepeatDialogIterator(value), null);
            }));
        }
        /// <summary>
        /// Each mode activates one object list and shows at most one info button, whose click opens
        /// the matching info dialog. Normal and Awaken hide the side text group, while Summon and
        /// TimeAttack show it. Any other mode value throws NotImplementedException.
        /// </summary>
        void SetMode(FieldBossDialogModel value, FieldBossDialogModel.FieldBossMode mode)
        {
            switch (mode)
            {
                case FieldBossDialogModel.FieldBossMode.Normal:
                {
                    _normalObjects.ForEach(x => x.SetActive(true));
                    SummonInfoButton.gameObject.SetActive(false);
                    TimeAttackInfoButton.gameObject.SetActive(false);
                    // サイドに表示するものはないので非表示
                    _sideInfoTextGroup.SetActive(false);
                }
                    break;
                case FieldBossDialogModel.FieldBossMode.Awaken:
                {
                    _awakeningObjects.ForEach(x => x.SetActive(true));
                    SummonInfoButton.gameObject.SetActive(false);
                    TimeAttackInfoButton.gameObject.SetActive(false);
                    // サイドに表示するものはないので非表示
                    _sideInfoTextGroup.SetActive(false);
                }
                    break;
                case FieldBossDialogModel.FieldBossMode.Summon:
                {
                    _normalObjects.ForEach(x => x.SetActive(true));
                    SummonInfoButton.gameObject.SetActive(true);
                    DataContextDisposables.Add(SummonInfoButton.Click.Subscribe(_ => {
                        TaskHelper.StartCoroutine(ShowFieldBossSummonerInfoDialogIterator(value), null).FireAndForget();
                    }));
                    _sideInfoTextGroup.SetActive(true);
                }
                    break;
                case FieldBossDialogModel.FieldBossMode.TimeAttack:
                {
                    _summoningObjects.ForEach(x => x.SetActive(true));
                    TimeAttackInfoButton.gameObject.SetActive(true);
                    DataContextDisposables.Add(TimeAttackInfoButton.Click.Subscribe(_ => {
                        TaskHelper.StartCoroutine(ShowTimeAttackInfoDialogIterator(value), null).FireAndForget();
                    }));
                    _sideInfoTextGroup.SetActive(true);
                }
                    break;
                default:
                    throw new NotImplementedException($"Unknown {nameof(mode)} : {mode}");
            }
        }

        /// <summary>
        /// Loads both rankings for the boss and then shows only the requested kind. The own name
        /// comes from the user or alliance entry by type and is null when that entry is missing.
        /// Both own ranks are passed whatever the type.
        /// </summary>
        private IEnumerator ShowRankingDialogIterator(FieldBossDialogModel value, RankingTarget type)
        {
            var t = value.GetFieldBossAttackRankingsAsync(type);
            yield return t;
            var response = t.Result;

            // Both lists are projected to IRanking so that either can be handed to the same
            // RankingDialogModel.
            var users = response.UserRankings.Select(user => user as IRanking);
            var alliances = response.AlianceRankings.Select(al => al as IRanking);

            var ownUser = response.UserRanking;
            var ownAlliance = response.AlianceRanking;

            var ownRankingTargetName = (type == RankingTarget.User) ? ownUser?.UserName : ownAlliance?.AlianceName;
            var rankings = (type == RankingTarget.User) ? users : alliances;
            var rankingModel = new RankingDialogModel(NavigationToken, RankingType.FieldBoss, type, rankings, ownRankingTargetName, ownUser?.Rank, ownAlliance?.Rank);
            var dialog = DialogExtensions.GetDialogGroup(this)
                .ShowCustomContentDialogAsync(ScriptLocalization.TermDefinition_FieldBossDialog.Ranking, rankingModel, NavigationToken);

            yield return dialog;
        }
        
        /// <summary>
        /// Shows the summoner info dialog built by the model and waits until it is done.
        /// </summary>
        private IEnumerator ShowFieldBossSummonerInfoDialogIterator(FieldBossDialogModel model)
        {
            var dialogModel = model.CreateFieldBossSummonerInfoDialogModel();
            var d = DialogExtensions.GetDialogGroup(this).ShowDialogAsync(dialogModel, NavigationToken);
            yield return d;
        }

        /// <summary>
        /// Same pattern as the summoner info dialog, for the time-attack info.
        /// </summary>
        private IEnumerator ShowTimeAttackInfoDialogIterator(FieldBossDialogModel model)
        {
            var dialogModel = model.CreateFieldBossTimeAttackInfoDialogModel();
            var d = DialogExtensions.GetDialogGroup(this).ShowDialogAsync(dialogModel, NavigationToken);
            yield return d;
        }

        /// <summary>
        /// Asks the player to confirm auto repeat attack. Only a true result starts the march flow,
        /// with isAutoRepeat set, which adds the barrier and VIP checks at its end.
        /// </summary>
        private IEnumerator ShowConfirmAutoRepeatDialogIterator(FieldBossDialogModel model)
        {
            var dialogModel = model.GenerateFieldBossAutoRepeatAttackConfirmDialogModel(NavigationToken);
            var d = DialogExtensions.GetDialogGroup(this).ShowResultDialogAsync<bool>(dialogModel, NavigationToken);
            yield return d;
            var result = d.Result;
            if (result)
            {
                TaskHelper.StartCoroutine(StartFieldBossMarchIterator(model, NavigationToken, true), null).FireAndForget();
            }
        }

        /// <summary>
        /// Invalid when the boss is gone and Cancel otherwise. Both the preset Result and the back
        /// button use this.
        /// </summary>
        static FieldBossDialogResult GetCancelResult(FieldBossDialogModel value)
        {
            return value.IsInvalid ? FieldBossDialogResult.Invalid : FieldBossDialogResult.Cancel;
        }

        /// <summary>
        /// For an invalid boss, shows the vanished warning with the formatted boss name and sends
        /// no request. Otherwise it sends the help request and then disables the button so it
        /// cannot be pressed again in this dialog.
        /// </summary>
        private IEnumerator HelpIterator(FieldBossDialogModel value)
        {
            if (value.IsInvalid) {
                yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), string.Format(ScriptLocalization.TermDefinition_Common.HasVanishedFormat, value.BossDetail.Format()));
                yield break;
            }
            yield return value.RequestFieldBossHelpAsync();
            HelpRequestButton.Interactable = false;
        }

        /// <summary>
        /// Opens the boss menu in the side navigation component of the composite, creating the
        /// component if needed, and waits for AddMenu.
        /// </summary>
        private IEnumerator ShowMenuDialogIterator(FieldBoss boss, FieldBossDialogModel vm)
        {
            var composite = this.GetComposite();
            var sideNavigationMenu = composite.GetOrCreateComponent<SideNavigationMenu>();
            var listProvider = new FieldBossMenuItemListProvider(vm.FieldBossMenuDialog, boss);
            var settings = new SideNavigationMenuSettings(listProvider);
            yield return sideNavigationMenu.AddMenu(settings, NavigationToken);
        }

        /// <summary>
        /// Offers a map-position dialog for the boss's actual position in its world. A null result
        /// means no position was chosen and ends the flow. If navigation to the chosen position
        /// succeeds, the dialog closes with no result argument.
        /// </summary>
        IEnumerator ShowFieldPositionNavigatableDialogIterator(FieldBossDialogModel data)
        {
            // ローカライズに任せる
            string name = data.BossDetail.Format();

            // ローカルマップに位置情報を⚓表示して移動する
            var position = data.BossDetail.ActualPosition;
            var t = this.ShowFieldPositionNavigatableDialogAsync(name, position, worldId: data.WorldId, ct: NavigationToken);
            yield return t;
            if (t.Result == null) {
                yield break;
            }
            var tMove = this.NavigateToFieldPositionAsync(t.Result, this.GetNavigationToken(), false);
            yield return tMove;
            if (tMove.Result) {
                Close();
            }
        }

        /// <summary>
        /// Redraws name, level and bookmark label at once. The boss image is tinted white only
        /// after its texture has loaded, via OnSuccess tied to this gameObject.
        /// </summary>
        private void SetBossDetail(FieldDetailFieldBoss value)
        {
            var fieldBoss = value.FieldBoss;
            var master = fieldBoss.FieldBossMaster;

            _bossImage.SetFieldBossTextureAsync(this.GetAssetManager(), master.ImageId).OnSuccess(() => { _bossImage.color = Color.white; }, gameObject).FireAndForget();

            _bossNameText.text = master.Name;
            _levelText.text = master.Level.ToString();
            _bookmarkButton.Label = value.ActualPosition.Format();
        }

        /// <summary>
        /// The slider gets the life ratio. For example, Top 300 and Bottom 1200 give 0.25. A Bottom
        /// of 0 gives an infinite or NaN ratio under float division.
        /// </summary>
        private void SetLife(Fraction<float> value)
        {
            _lifeSlider.value = value.Top / value.Bottom;
        }

        /// <summary>
        /// Called every second from the timer set in SetBindingThis. An invalid boss blanks the
        /// time text. An invalid boss, or a remaining time of zero or less, also puts the vanished
        /// message into the condition text, which greys the image and disables help through
        /// ChangeState.
        /// </summary>
        private void UpdateRemainderTime(FieldBossDialogModel vm)
        {
            var it = vm.BossDetail;
            var time = it.RemainderTime;
            if (vm.IsInvalid) {
		        _bossRemainderTimeText.text = string.Empty;
            }
            else {
                _bossRemainderTimeText.text = it.GetLifeSliderText();
            }
            if (time.Ticks <= 0 || vm.IsInvalid) {
                // マーチの時点で情報を得ているが納品前に倒された場合など
                SetRequiredCondition(ScriptLocalization.TermDefinition_FieldBossDialog.ThisMonsterHasVanished);
            }
        }

        /// <summary>
        /// When true, sets the emission rate of every particle system under each effect (including
        /// the effect's own) to a constant 0. New particles stop while the ones already alive
        /// finish. False changes nothing, so emission is not restored here.
        /// </summary>
        private void SetIsInvalid(bool value)
        {
            if (value) {
                foreach (var effect in _effectParticles) {
                    var emitters = effect.GetComponentsInChildren<ParticleSystem>();
                    foreach (var particle in emitters) {
                        var effectEmitter = particle.emission;
                        var rate = effectEmitter.rate;
                        rate.mode = ParticleSystemCurveMode.Constant;
                        rate.constantMax = 0;
                        effectEmitter.rate = rate;
                    }
                }
            }
        }

        /// <summary>
        /// The march details are hidden while the player is only watching.
        /// </summary>
        private void SetIsWatching(bool value)
        {
            _marchInfoGroup.SetActive(!value);
        }

        /// <summary>
        /// An empty or null condition means the boss can be acted on: the image stays white and
        /// help follows _canHelpRequest. Any text greys the image and disables help.
        /// </summary>
        private void SetRequiredCondition(string value)
        {
            _conditionText.text = value;
            ChangeState(string.IsNullOrEmpty(value), _canHelpRequest);
        }

        /// <summary>
        /// A null bonus hides the group. Bonus is in units of 1/10000, so 2500 becomes 0.25 and is
        /// formatted as "25%", next to the attacker count.
        /// </summary>
        private void SetComboBonus(FieldBossComboBonus value)
        {
            if (value == null) {
                _bonusGroup.SetActive(false);
            }
            else {
                _bonusGroup.SetActive(true);
                var count = value.AttackerCount;
                var percent = (value.Bonus / 10000f).ToString("0%");
                _bonusText.text = string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.PlayersParticipatingFriendshipBonusInEffectFormat, count, percent);
            }
        }

        /// <summary>
        /// Null leaves the side text unchanged. With 3 of 5 members the format shows 3 and 5; from
        /// 5 members on, the fixed decided-reward text is shown instead.
        /// </summary>
        private void SetSummonInfo(FieldBossSummonInfo value)
        {
            if (value == null) {
                return;
            }

            if (value.MemberCount < value.MaxSummonBonusMemberCount) {
                _sideInfoText.text = string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.SumonnerRewardFormat, value.MemberCount, value.MaxSummonBonusMemberCount);
            } else {
                _sideInfoText.text = ScriptLocalization.TermDefinition_FieldBossDialog.DecidedSumonnerReward;
            }
        }
        /// <summary>
        /// Null leaves the side text unchanged; otherwise it shows the ordinal and total count, for
        /// example 2 and 5.
        /// </summary>
        private void SetTimeAttackInfo(FieldBossTimeAttackInfo value)
        {
            if (value == null) {
                return;
            }

            _sideInfoText.text = string.Format(
                ScriptLocalization.TermDefinition_FieldBossDialog.TimeAttackConditionFormat,
                value.Ordinal,
                value.TotalCount
            );
        }

        /// <summary>
        /// A null model keeps whatever data context the march info already had.
        /// </summary>
        void SetHeroMarchInfoModel(HeroMarchInfoModel value)
        {
            if (value != null) {
                _heroMarchInfo.DataContext = value;
            }
        }

        /// <summary>
        /// Shows exactly one of the two texts: [0] when enabled and [1] when not.
        /// </summary>
        void SetIsAutoRepeatAttackEnabled(bool value)
        {
            var activeText = _repeatAttackTexts[0];
            var inactiveText = _repeatAttackTexts[1];
            activeText.gameObject.SetActive(value);
            inactiveText.gameObject.SetActive(!value);
        }

        /// <summary>
        /// Null means no march time is known and shows the localized invalid-time text.
        /// </summary>
        void SetMarchTime(TimeSpan? value)
        {
            var timeText = value.HasValue ? value.Value.Format() : ScriptLocalization.TermDefinition.InvalidTime;
            _marchTimeValueText.text = timeText;
        }
        /// <summary>
        /// The gain is in units of 1/10000. The two-section format always prints a sign: 1500 gives
        /// "+15%", -500 gives "-5%", and 0 uses the first section and gives "+0%".
        /// </summary>
        void SetBossAttackGain(int value)
        {
            var ratio = value / 10000f;
            _attackGainValueText.text = ratio.ToString("+0%;-0%");
        }

        /// <summary>
        /// Sets the label, extra text, icon, interactivity and outline from one value. Attackable
        /// loads the energy icon in the background without changing its active state. Protection
        /// shows the time sprite. CannotAttack hides the icon. Any other type leaves the icon as it
        /// was.
        /// </summary>
        void SetButtonInfo(FieldBossDialogModel.MarchButtonInfo value)
        {
            MarchButton.Label = value.ButtonText;
            _requiredEnergyText.text = value.AdditionalText;
            switch (value.Type) {
                case FieldBossDialogModel.MarchButtonInfo.MarchButtonType.Attackable: {
                    this._requiredEnergyIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Energy).FireAndForget();
                    break;
                }
                case FieldBossDialogModel.MarchButtonInfo.MarchButtonType.Protection: {
                    _requiredEnergyIconImage.gameObject.SetActive(true);
                    _requiredEnergyIconImage.sprite = _timeIconSprite;
                    break;
                }
                case FieldBossDialogModel.MarchButtonInfo.MarchButtonType.CannotAttack: {
                    _requiredEnergyIconImage.gameObject.SetActive(false);
                    break;
                }
            }

            MarchButton.Interactable = value.Interactable;
            _requiredEnergyOutline.enabled = value.AdditionalTextOutlineEnabled;
        }

        /// <summary>
        /// The grey is applied at once because the fade duration is 0. Help is enabled only when
        /// the boss is interactable and help is allowed, so it is off whenever a condition text is
        /// shown.
        /// </summary>
        void ChangeState(bool interactable, bool canHelpRequest)
        {
            var color = interactable ? Color.white : new Color(0.5f, 0.5f, 0.5f);
            _bossImage.CrossFadeColor(color, 0, true, false);
            HelpRequestButton.Interactable = canHelpRequest && interactable;
        }

        /// <summary>
        /// Runs the march checks in order, and each failing check shows a message and stops. The
        /// order is: another boss already auto-repeating, too far, expired, invalid, hero
        /// availability, march limit, expiry before arrival, slow permafrost route, limited extra
        /// attacks, and the auto repeat requirements. Only after all of them does it march and
        /// close with the result.
        /// </summary>
        private IEnumerator StartFieldBossMarchIterator(FieldBossDialogModel data, CancellationToken ct, bool isAutoRepeat = false)
        {
            if (ct.IsCancellationRequested) {
                yield break;
            }

            var autoAttacker = this.GetDataBagValue<AutoFieldBossAttacker>();
            // While auto repeat runs, the attacker's detail is refreshed first so the Target
            // comparison uses current data; a different boss Id blocks this march.
            if (autoAttacker.IsAutoRepating) {
                yield return autoAttacker.UpdateFieldBossDetail();
                if (autoAttacker.Target != null && autoAttacker.Target.FieldBoss.Id != data.BossDetail.FieldBoss.Id) {
                    yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), ScriptLocalization.TermDefinition_FieldBossDialog.CannotUseRepeatAttackBecauseOfRepeatingToOtherFieldBoss, ct);
                    yield break;
                }
            }
            // Too far closes the dialog with Cancel after the warning.
            if (data.IsTooFarToMarch) {
                var message = string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.AttackOutOfReachMaximumMarchDistanceIsFormat, data.MaxMarchDistance);
                yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), message, ct);
                Close(FieldBossDialogResult.Cancel);
                yield break;
            }
            var bossDetail = data.BossDetail;
            if (bossDetail.ShowsRemainder) {
                // A time-limited boss whose remaining time is exactly zero closes the dialog as
                // Invalid.
                if (bossDetail.RemainderTime.Ticks == 0) {
                    yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.IsVanishedByTimeExpirationFormat, bossDetail.Format()), ct);
                    Close(FieldBossDialogResult.Invalid);
                    yield break;
                }
            }
            if (data.IsInvalid) {
                yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), string.Format(ScriptLocalization.TermDefinition_Common.HasVanishedFormat, bossDetail.Format()), ct);
                Close(FieldBossDialogResult.Invalid);
                yield break;
            }
            
            
            // Any state other than Available is handled below, and the flow can only continue if a
            // re-check afterwards yields Available.
            ValiantAvailability availability = data.HeroMarchInfoModel.GetAvailabilityForFieldBossMarch();
            var valiantId = data.ValiantId;

            if (availability != ValiantAvailability.Available) {
                var message = availability.FormatForMarchFieldBossMessage();
                // For a dead hero, confirming opens the life recovery dialog; declining completes
                // without opening anything.
                if (availability == ValiantAvailability.Dead) {
                    message += "\n" + ScriptLocalization.TermDefinition_FieldBossDialog.WouldYouLikeToRecoverLife;
                    yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), message, ct, CommonDialogMode.Confirm)
                        .OnSuccessWithTask(ok => ok ? this.GetConsumableDialogManager().ShowValiantLifeAsync(valiantId, ct) : Task.CompletedTask);
                } else if (availability == ValiantAvailability.LackEnergy) {
                    // When energy is short and neither auto energy use nor auto repeat is on, a
                    // suppressible dialog asks the player. Agreeing sets IsAutoEnergyUse on the
                    // model, so later marches from it skip the question.
                    if (!data.IsAutoEnergyUse && !isAutoRepeat) {
                        var t = this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.MarchFieldBossWithUseEnergyManually, ScriptLocalization.TermDefinition_FieldBossDialog.ConfirmAutoEnergyUseDescription);
                        yield return t;
                        if (t.Result) {
                            data.IsAutoEnergyUse = true;
                        }
                    }
                    yield return this.GetConsumableDialogManager().ShowValiantEnergyAsync(valiantId, data.RequiredEnergy, data.IsAutoEnergyUse || isAutoRepeat, ct);
                } else {
                    yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), message, ct);
                }

                //　救援済みか確認する
                if (data.IsAutoEnergyUse || isAutoRepeat) {
                    availability = data.HeroMarchInfoModel.GetAvailabilityForFieldBossMarch();
                    if (availability != ValiantAvailability.Available) {
                        yield break;
                    }
                } else {
                    yield break;
                }
            }
            if (data.IsMarchMax) {
                yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), ScriptLocalization.TermDefinition_FieldBossDialog.MarchCountHasReachedMaximum, ct);
                yield break;
            }
            
            // A null march time counts as 0 ticks, so the check below can then only trigger for a
            // negative remaining time.
            long marchTime = data.MarchTime.HasValue ? data.MarchTime.Value.Ticks : 0;
            if (bossDetail.ShowsRemainder) {
                // For example, 2 minutes left and a 3-minute march: the boss would vanish before
                // arrival, so the player must confirm or the march stops.
                if (bossDetail.RemainderTime.Ticks < marchTime) {
                    var message = ScriptLocalization.TermDefinition_FieldBossDialog.MonsterWillVanishDueToExpirationBeforeArrivalWouldYouLikeToAttack;
                    var t = DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), message, ct, CommonDialogMode.Confirm);
                    yield return t;
                    if (!t.Result) {
                        yield break;
                    }
                }
            }
            
            // The player can suppress this confirmation. A negative answer stops the march.
            if (data.IntersectsTeleportAreas) {
                var message = ScriptLocalization.TermDefinition_FieldBossDialog.MarchSpeedWillBeDecreasedThanUsualOnPermafrostAreYouOk;
                var t = this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.MarchIntersectsTeleportAreas, message, CommonDialogMode.Confirm, ct);
                yield return t;
                if (!t.Result) {
                    yield break;
                }
            }
            // Asks for confirmation when the number of additional attacks is limited; a refusal
            // stops the march.
            if (data.IsLimitedAdditionalAttackCount) {
                var t = this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.AdditionalBossAttackCountIsLimited, ScriptLocalization.TermDefinition_FieldBossDialog.WillgInterruptAttackBecauseMaxEnergyIsLessThanRequiredEnergyToAdditionalAttackAreYouOk, CommonDialogMode.Confirm, ct);
                yield return t;
                if (!t.Result) {
                    yield break;
                }
            }
            
            // Auto repeat requires a barrier, the VIP rank for summoned or unique bosses, and an
            // active VIP. Each failing requirement offers a purchase or boost dialog and then
            // stops whatever the player chooses, so the player must start again afterwards.
            if (isAutoRepeat) {
                if (!data.IsBarriered) {
                    yield return DialogGroupExtensions.ShowWarningMessageAsync(DialogExtensions.GetDialogGroup(this), ScriptLocalization.TermDefinition_FieldBossDialog.CannotUseRepeatAttackBecauseOfNoBarrier, ct);
                    yield break;
                }
                if (data.BossDetail.IsSummoned && data.LacksVipRankForAutoRepeatAttackSummonedFieldBoss) {
                    yield return DialogGroupExtensions.ShowConfirmationMessageAsync(DialogExtensions.GetDialogGroup(this), string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.UseVipPointItemBecauseLockedRepeatAttackForSummonedFieldBossFormat, data.RequiredRankForAutoRepeatAttackSummonedFieldBoss), ct, CommonDialogMode.Confirm)
                        .OnSuccessWithTask(ok => ok ? this.GetConsumableDialogManager().ShowVipPointAsync(ct) : Task.CompletedTask);
                    yield break;
                }
                // A null IsUniqueBoss counts as not unique.
                if ((data.BossDetail.FieldBoss.FieldBossMaster.IsUniqueBoss ?? false) && data.LacksVipRankForAutoRepeatAttackUniqueFieldBoss) {
                    yield return DialogGroupExtensions.ShowConfirmationMessageAsync(DialogExtensions.GetDialogGroup(this), string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.UseVipPointItemBecauseLockedRepeatAttackForUniqueFieldBossFormat, data.BossDetail.Format(), data.RequiredRankForAutoRepeatAttackUniqueFieldBoss), ct, CommonDialogMode.Confirm)
                        .OnSuccessWithTask(ok => ok ? this.GetConsumableDialogManager().ShowVipPointAsync(ct) : Task.CompletedTask);
                    yield break;
                }
                if (!data.HasActivatingVip) {
                    yield return DialogGroupExtensions.ShowConfirmationMessageAsync(DialogExtensions.GetDialogGroup(this), string.Format(ScriptLocalization.TermDefinition_Consumable.MustActivateVipForUseFormat, ScriptLocalization.TermDefinition_FieldBossDialog.RepeatAttackFieldBoss), ct, CommonDialogMode.Confirm)
                        .OnSuccessWithTask(ok => ok ? this.GetConsumableDialogManager().ShowBoostAsync(ParameterCode.ActivateVip, ct) : Task.CompletedTask);
                    yield break;
                }
            }
            
            // The start sound plays only here, after every check has passed.
            this.Play(SoundEffectNames.StartMarch);
            var tMarch = data.MarchFieldBossAsync();
            yield return tMarch;
            // Auto repeat is switched on only when the march returned a result; a null result
            // still closes the dialog, passing that null to MarchFieldBoss.
            if (isAutoRepeat && tMarch.Result != null) {
                data.IsAutoRepeatAttackEnabled = true;
                autoAttacker.StartAutoRepeatAttack(data.BossDetail);
            }
            Close(FieldBossDialogResult.MarchFieldBoss(tMarch.Result));
        }
    }
}
