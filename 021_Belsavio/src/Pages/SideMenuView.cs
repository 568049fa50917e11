/*
 * Drives the side menu of notification buttons from a SideMenuViewModel and turns their clicks
 * into navigation results or dialogs. OnStart pushes every view model property into its Set
 * method: once when a view model is already present, again on each data context change, and then
 * one property at a time as property change events name it. Most Set methods show or hide a button
 * from a count, time or id and write its badge or label. The icon setters show their button only
 * from the success callback of the texture load. OnInitialized wires clicks to OnSideMenuButton,
 * which either emits a SideMenuResult on the SideMenu stream or opens a dialog directly.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using Component = UnityEngine.Component;

namespace Belsavio.Pages
{
    using System;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using GeneratedCommon.Tasks;
    using I2.Loc;
    using Belsavio.Common.Event;
    using Belsavio.Controls;
    using Belsavio.DataModels;
    using Belsavio.Dialog;
    using WelneLio;
    using WelneLio.UI;
    using WelneLio.UI.Controls;
    using Belsavio.Pages.Field;
    using Belsavio.Pages.CrystalCastle;
    using Belsavio.ResourceModel;
    using UnityEngine;
    using UnityEngine.UI;
    using Image = UnityEngine.UI.Image;

    [DataContextType(typeof(SideMenuViewModel))]
    public partial class SideMenuView : CommonView, IComposite, ICrystalCastleWishDecider, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        /// <summary>
        /// Its data context is the Boosts array, replaced as a whole by SetBoosts on each change.
        /// </summary>
        [SerializeField]
        private ListView _boostListView;

        /// <summary>
        /// Gets SkuItemContentModel as its data context; its click takes the Sale path in
        /// OnSideMenuButton.
        /// </summary>
        [SerializeField]
        private SideMenuSkuItemContent _saleItemContent;

        /// <summary>
        /// Gets RankingEventContentModel as its data context; its click reports
        /// NotificationButtonType.Event.
        /// </summary>
        [SerializeField]
        private SideMenuRankingEventContent _rankingEventContent;

        /// <summary>
        /// Shared by two setters: SetWarEventImageId controls its visibility and
        /// SetEventRemainingTimer writes its label.
        /// </summary>
        [SerializeField]
        private CommonButton _warEventButton;

        [SerializeField]
        private RawImage _warEventRawImage;

        /// <summary>
        /// Visibility comes from SetWorldAbility and the label from SetRemainingWorldAbilityTimer.
        /// Its click is bound per view model in SetBindingThis rather than in OnInitialized.
        /// </summary>
        [SerializeField]
        private CommonButton _worldAbilityButton;

        [SerializeField]
        private RawImage _worldAbilityRawImage;

        /// <summary>
        /// The scout and enemy alert buttons are switched together by ShowAlert, which SetEnemyInfo
        /// drives, so at most one of them is shown.
        /// </summary>
        [SerializeField]
        private CommonButton _alertScoutButton = default(CommonButton);
        [SerializeField]
        private CommonButton _alertEnemyButton = default(CommonButton);
        [SerializeField]
        private CommonButton _receivedRallyAttackButton = default(CommonButton);
        [SerializeField]
        private CommonButton _sentRallyAttackButton = default(CommonButton);
        [SerializeField]
        private CommonButton _bossHelpButton = default(CommonButton);
        [SerializeField]
        private CommonButton _operationButton = default(CommonButton);
        [SerializeField]
        private CommonButton _allianceHelpButton = default(CommonButton);
        [SerializeField]
        private CommonButton _boostButton = default(CommonButton);
        /// <summary>
        /// Optional: every use is guarded by a null check, so the view still works with this field
        /// left unassigned.
        /// </summary>
        [SerializeField]
        private CommonButton _allianceMissionButton = default(CommonButton);
        /// <summary>
        /// Shown only while BarrierReminerTime has a value. Its click opens the boost dialog for
        /// ParameterCode.Barrier instead of going through OnSideMenuButton.
        /// </summary>
        [SerializeField]
        private CommonButton _barrierButton = default(CommonButton);
        [SerializeField]
        private CommonButton _vipButton = default(CommonButton);
        /// <summary>
        /// Filled with the VIP rank icon by SetVipRank.
        /// </summary>
        [SerializeField]
        private Image _vipIconImage = default(Image);

        /// <summary>
        /// Backs the public SideMenu stream; only OnSideMenuButton pushes results into it.
        /// </summary>
        private readonly Subject<SideMenuResult> _sideMenu = new Subject<SideMenuResult>();

        public SideMenuView()
        {

        }

        /// <summary>
        /// Reports the same view model type as the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(SideMenuViewModel); } }

        /// <summary>
        /// A plain cast of DataContext: it is null when no context is set, and it throws
        /// InvalidCastException if a context of another type is assigned.
        /// </summary>
        public SideMenuViewModel ViewModel { get { return (SideMenuViewModel)DataContext; } }

        /// <summary>
        /// Both subscriptions are made before the initial push. A view model present at start is
        /// applied once below, and later changes arrive through the handlers.
        /// </summary>
        private void OnStart()
        {
            // On a new data context the click binding is redone and every setter runs, so no
            // control keeps values from the previous view model. A null context is ignored, which
            // leaves the controls showing their last values.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetHelpRequest(ViewModel == null ? 0 : ViewModel.HelpRequest);
                SetMarchCount(ViewModel == null ? 0 : ViewModel.MarchCount);
                SetFieldBossHelpCount(ViewModel == null ? 0 : ViewModel.FieldBossHelpCount);
                SetEnemyInfo(ViewModel == null ? null : ViewModel.EnemyInfo);
                SetEventRemainingTimer(ViewModel == null ? null as TimeSpan? : ViewModel.EventRemainingTimer);
                // SetWarEventImageId and SetWorldAbility read ViewModel.IsTutorial; the null
                // return above means ViewModel is set when they run here.
                SetWarEventImageId(ViewModel == null ? null as int? : ViewModel.WarEventImageId);
                SetWorldAbility(ViewModel == null ? null : ViewModel.WorldAbility);
                SetRemainingWorldAbilityTimer(ViewModel == null ? null as TimeSpan? : ViewModel.RemainingWorldAbilityTimer);
                SetBarrierReminerTime(ViewModel == null ? null as TimeSpan? : ViewModel.BarrierReminerTime);
                SetSentRallyAttackCount(ViewModel == null ? 0 : ViewModel.SentRallyAttackCount);
                SetReceivedRallyAttackCount(ViewModel == null ? 0 : ViewModel.ReceivedRallyAttackCount);
                SetShowAllianceMissionButton(ViewModel == null ? false : ViewModel.ShowAllianceMissionButton);
                SetBoosts(ViewModel == null ? null : ViewModel.Boosts);
                SetVipRank(ViewModel == null ? 0 : ViewModel.VipRank);
                SetRemainingActivationVipTimer(ViewModel == null ? TimeSpan.Zero : ViewModel.RemainingActivationVipTimer);
                SetIsActiveVip(ViewModel == null ? false : ViewModel.IsActiveVip);
                SetRankingEventContentModel(ViewModel == null ? null : ViewModel.RankingEventContentModel);
                SetSkuItemContentModel(ViewModel == null ? null : ViewModel.SkuItemContentModel);
            });

            // Refreshes only the control tied to the changed property. Names that are not listed
            // cause no update, and neither do listed names with an empty case.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "HelpRequest": SetHelpRequest(ViewModel == null ? 0 : ViewModel.HelpRequest); break;
                    case "MarchCount": SetMarchCount(ViewModel == null ? 0 : ViewModel.MarchCount); break;
                    case "FieldBossHelpCount": SetFieldBossHelpCount(ViewModel == null ? 0 : ViewModel.FieldBossHelpCount); break;
                    case "EnemyInfo": SetEnemyInfo(ViewModel == null ? null : ViewModel.EnemyInfo); break;
                    case "EventRemainingTimer": SetEventRemainingTimer(ViewModel == null ? null as TimeSpan? : ViewModel.EventRemainingTimer); break;
                    case "WarEventImageId": SetWarEventImageId(ViewModel == null ? null as int? : ViewModel.WarEventImageId); break;
                    case "WorldAbility": SetWorldAbility(ViewModel == null ? null : ViewModel.WorldAbility); break;
                    case "RemainingWorldAbilityTimer": SetRemainingWorldAbilityTimer(ViewModel == null ? null as TimeSpan? : ViewModel.RemainingWorldAbilityTimer); break;
                    case "BarrierReminerTime": SetBarrierReminerTime(ViewModel == null ? null as TimeSpan? : ViewModel.BarrierReminerTime); break;
                    case "SentRallyAttackCount": SetSentRallyAttackCount(ViewModel == null ? 0 : ViewModel.SentRallyAttackCount); break;
                    case "ReceivedRallyAttackCount": SetReceivedRallyAttackCount(ViewModel == null ? 0 : ViewModel.ReceivedRallyAttackCount); break;
                    case "ShowAllianceMissionButton": SetShowAllianceMissionButton(ViewModel == null ? false : ViewModel.ShowAllianceMissionButton); break;
                    case "Boosts": SetBoosts(ViewModel == null ? null : ViewModel.Boosts); break;
                    case "VipRank": SetVipRank(ViewModel == null ? 0 : ViewModel.VipRank); break;
                    case "RemainingActivationVipTimer": SetRemainingActivationVipTimer(ViewModel == null ? TimeSpan.Zero : ViewModel.RemainingActivationVipTimer); break;
                    case "IsActiveVip": SetIsActiveVip(ViewModel == null ? false : ViewModel.IsActiveVip); break;
                    case "EventModel":
                        break;
                    case "RankingEventContentModel": SetRankingEventContentModel(ViewModel == null ? null : ViewModel.RankingEventContentModel); break;
                    case "SkuItemContentModel": SetSkuItemContentModel(ViewModel == null ? null : ViewModel.SkuItemContentModel); break;


                    // An IsTutorial change does not rerun SetWarEventImageId or SetWorldAbility.
                    // Those buttons pick up a new tutorial state only when their own property or
                    // the data context changes next.
                    case "IsTutorial":
                        break;

                    case "Player":
                        break;

                    case "SoldierModel":
                        break;

                    case "Jobs":
                        break;

                    case "AllianceModel":
                        break;

                    case "Reinforcements":
                        break;
                }
            });

            // Applies a view model that is already assigned when OnStart runs, without waiting for
            // a DataContextChanged event.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetHelpRequest(ViewModel == null ? 0 : ViewModel.HelpRequest);
                SetMarchCount(ViewModel == null ? 0 : ViewModel.MarchCount);
                SetFieldBossHelpCount(ViewModel == null ? 0 : ViewModel.FieldBossHelpCount);
                SetEnemyInfo(ViewModel == null ? null : ViewModel.EnemyInfo);
                SetEventRemainingTimer(ViewModel == null ? null as TimeSpan? : ViewModel.EventRemainingTimer);
                SetWarEventImageId(ViewModel == null ? null as int? : ViewModel.WarEventImageId);
                SetWorldAbility(ViewModel == null ? null : ViewModel.WorldAbility);
                SetRemainingWorldAbilityTimer(ViewModel == null ? null as TimeSpan? : ViewModel.RemainingWorldAbilityTimer);
                SetBarrierReminerTime(ViewModel == null ? null as TimeSpan? : ViewModel.BarrierReminerTime);
                SetSentRallyAttackCount(ViewModel == null ? 0 : ViewModel.SentRallyAttackCount);
                SetReceivedRallyAttackCount(ViewModel == null ? 0 : ViewModel.ReceivedRallyAttackCount);
                SetShowAllianceMissionButton(ViewModel == null ? false : ViewModel.ShowAllianceMissionButton);
                SetBoosts(ViewModel == null ? null : ViewModel.Boosts);
                SetVipRank(ViewModel == null ? 0 : ViewModel.VipRank);
                SetRemainingActivationVipTimer(ViewModel == null ? TimeSpan.Zero : ViewModel.RemainingActivationVipTimer);
                SetIsActiveVip(ViewModel == null ? false : ViewModel.IsActiveVip);
                SetRankingEventContentModel(ViewModel == null ? null : ViewModel.RankingEventContentModel);
                SetSkuItemContentModel(ViewModel == null ? null : ViewModel.SkuItemContentModel);
            }
        }

        /// <summary>
        /// Backed by a Subject, which replays nothing, so subscribers receive only the results
        /// emitted after they subscribe.
        /// </summary>
        public IObservable<SideMenuResult> SideMenu { get { return _sideMenu; } }

        /// <summary>
        /// Defers to OnStart, where the data bindings are made.
        /// </summary>
        protected override void StartInternal()
        {
            OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // Most entries report a NotificationButtonType through OnSideMenuButton, which sends
            // their page group as a side menu result or opens their dialog.
            _rankingEventContent.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.Event));

            _alertScoutButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.AlertScout));
            _alertEnemyButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.AlertEnemy));
            _receivedRallyAttackButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.AllianceDefense));
            _sentRallyAttackButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.AllianceAttack));
            _bossHelpButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.FieldBossHelp));
            _operationButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.Operation));
            _boostButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.Boost));
            _allianceHelpButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.AllianceHelp));
            _saleItemContent.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.Sale));
            _warEventButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.CrystalCastleEvent));
            // The optional mission button is wired only when it is assigned.
            if (_allianceMissionButton != null)
            {
                _allianceMissionButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.AllianceMission));
            }
            // Passes the cancellation token given to OnInitialized; the returned task is fired and
            // forgotten, so nothing here awaits it.
            _barrierButton.Click.Subscribe(_ =>
            {
                this.GetConsumableDialogManager().ShowBoostAsync(ParameterCode.Barrier, ct, true).FireAndForget();
            });

            _vipButton.Click.Subscribe(_ => OnSideMenuButton(this, NotificationButtonType.Vip));

            // Assigns fixed Name values to four of the buttons; the other buttons keep the names
            // they already had.
            _operationButton.Name = "SideMenuOperationButton";
            _boostButton.Name = "SideMenuBoostButton";
            _allianceHelpButton.Name = "SideMenuAllianceHelpButton";
            _warEventButton.Name = "SideMenuWarEventButton";
        }

        /// <summary>
        /// Runs once per bound view model. The click subscription made here goes into
        /// DataContextDisposables, unlike the subscriptions in OnInitialized.
        /// </summary>
        private void SetBindingThis(SideMenuViewModel value)
        {
            DataContextDisposables.Add(_worldAbilityButton.Click.Subscribe(_ =>
            {
                // The closure captures the view model passed in and reads WorldAbility at click
                // time, so a click made while the ability is null does nothing.
                if (value.WorldAbility != null)
                {
                    this.ShowWorldAbilityDetailAsync(value.WorldAbility).FireAndForget();
                }
            }));

            // Labels come from localized terms and are set again each time a view model is bound.
            if (_allianceMissionButton != null)
            {
                _allianceMissionButton.Label = ScriptLocalization.TermDefinition_SideMenuView.Mission;
            }
            _boostButton.Label = ScriptLocalization.TermDefinition_Common.Boost;
        }

        private void SetRankingEventContentModel(SideMenuRankingEventContentModel value)
        {
            _rankingEventContent.DataContext = value;
        }

        private void SetSkuItemContentModel(SideMenuSkuItemContentModel value)
        {
            _saleItemContent.DataContext = value;
        }

        /// <summary>
        /// Same rule for each count-driven button: it is shown only for counts above zero, and its
        /// badge gets the count. Example: 2 requests shows the button with badge 2, while 0 hides
        /// it and still writes 0 to the badge.
        /// </summary>
        private void SetHelpRequest(int value)
        {
            _allianceHelpButton.gameObject.SetActive(value > 0);
            SetBadge(_allianceHelpButton, value);
        }

        private void SetMarchCount(int value)
        {
            _operationButton.gameObject.SetActive(value > 0);
            SetBadge(_operationButton, value);
        }

        private void SetFieldBossHelpCount(int value)
        {
            _bossHelpButton.gameObject.SetActive(value > 0);
            SetBadge(_bossHelpButton, value);
        }

        /// <summary>
        /// Example: 3 jobs with EnemyCount 2 shows the enemy alert with badge 3. 3 jobs with
        /// EnemyCount 0 shows the scout alert with badge 3. No value, or 0 jobs, hides both. The
        /// badge always shows the job count, not EnemyCount.
        /// </summary>
        private void SetEnemyInfo(EnemyInfo? value)
        {
            var count = value.HasValue ? value.Value.Jobs.Count() : 0;

            if (count == 0)
            {
                ShowAlert(false, false, null, 0);
            }
            else if (value.Value.EnemyCount > 0)
            {
                ShowAlert(true, false, _alertEnemyButton, count);
            }
            else
            {
                ShowAlert(false, true, _alertScoutButton, count);
            }
        }

        private void SetBoosts(SideMenuBoostContentModel[] value)
        {
            // The array replaces the list's data context as a whole; null is passed when there is
            // no view model.
            _boostListView.DataContext = value;
        }

        /// <summary>
        /// Hides the button at once when there is no id or the tutorial is active. It becomes
        /// visible only in the OnSuccess callback of the icon load, so while loading the button
        /// keeps its previous visibility.
        /// </summary>
        private void SetWarEventImageId(int? value)
        {
            var hidden = !value.HasValue || ViewModel.IsTutorial;
            if (hidden)
            {
                _warEventButton.gameObject.SetActive(false);
                return;
            }

            _warEventRawImage.SetWWWIconTextureAsync(this.GetAssetManager(), value.Value, WWWIconTextureType.WarEventIcon)
                .OnSuccess(() => _warEventButton.gameObject.SetActive(true), this)
                .FireAndForget();
        }

        /// <summary>
        /// Example: 90 seconds left gives the FormatDigital string as the label; null or
        /// TimeSpan.Zero clears the label to empty.
        /// </summary>
        private void SetEventRemainingTimer(TimeSpan? value)
        {
            var hasRemainingTimer = value.HasValue && value.Value.Ticks > 0;
            if (hasRemainingTimer)
            {
                _warEventButton.Label = value.Value.FormatDigital();
            }
            else
            {
                _warEventButton.Label = string.Empty;
            }
        }

        /// <summary>
        /// Mirrors SetWarEventImageId, but takes the icon id from WorldAbilityMaster.ImageId.
        /// </summary>
        private void SetWorldAbility(WorldAbility value)
        {
            var hidden = value == null || ViewModel.IsTutorial;
            if (hidden)
            {
                _worldAbilityButton.gameObject.SetActive(false);
                return;
            }

            var iconId = value.WorldAbilityMaster.ImageId;

            _worldAbilityRawImage.SetWWWIconTextureAsync(this.GetAssetManager(), iconId, WWWIconTextureType.WorldAbilityIcon)
                            .OnSuccess(() => _worldAbilityButton.gameObject.SetActive(true), this)
                            .FireAndForget();
        }

        /// <summary>
        /// Unlike the event timer, a null span returns early and leaves the previous label in place
        /// instead of clearing it.
        /// </summary>
        private void SetRemainingWorldAbilityTimer(TimeSpan? value)
        {
            if (value == null)
            {
                return;
            }
            _worldAbilityButton.Label = value.Value.FormatDigital();
        }

        /// <summary>
        /// Both alert buttons are set on every call, so only the requested one stays visible. The
        /// badge is written only when a button is passed.
        /// </summary>
        private void ShowAlert(bool showEnemy, bool showScout, CommonButton active, int count)
        {
            _alertEnemyButton.gameObject.SetActive(showEnemy);
            _alertScoutButton.gameObject.SetActive(showScout);
            if (active != null)
            {
                SetBadge(active, count);
            }
        }

        /// <summary>
        /// Visibility follows HasValue alone, so a zero or negative span still shows the button. On
        /// null the button is hidden and its label is left as is.
        /// </summary>
        private void SetBarrierReminerTime(TimeSpan? value)
        {
            _barrierButton.gameObject.SetActive(value.HasValue);
            if (value.HasValue)
            {
                var timeSpan = value.Value;
                _barrierButton.Label = timeSpan.FormatShortTimeDaysAndHours();
            }
        }

        /// <summary>
        /// The icon load is tied to CancelOnUnsubscribed, unlike the texture loads above, which
        /// pass no token.
        /// </summary>
        private void SetVipRank(int value)
        {
            _vipIconImage.SetVipIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed).FireAndForget();
        }

        /// <summary>
        /// Only positive spans are written as days and hours; zero or a negative span clears the
        /// label.
        /// </summary>
        private void SetRemainingActivationVipTimer(TimeSpan value)
        {
            if (value > TimeSpan.Zero)
            {
                _vipButton.Label = value.FormatShortTimeDaysAndHours();
            }
            else
            {
                _vipButton.Label = string.Empty;
            }
        }

        /// <summary>
        /// Swaps the button's color block between the default and grayed-out sets; visibility and
        /// the click binding are left alone.
        /// </summary>
        private void SetIsActiveVip(bool value)
        {
            _vipButton.UIButton.colors = value ? AdvancedButton.DefaultColors : AdvancedButton.GrayoutColors;
        }

        /// <summary>
        /// Searches the button's children for a CommonBadge; a button without one gets no badge and
        /// raises no error.
        /// </summary>
        private void SetBadge(CommonButton button, int count)
        {
            var badge = button.GetComponentInChildren<CommonBadge>();
            if (badge != null)
            {
                badge.SetData(count);
            }
        }

        private void SetReceivedRallyAttackCount(int value)
        {
            _receivedRallyAttackButton.gameObject.SetActive(value > 0);
            SetBadge(_receivedRallyAttackButton, value);
        }

        private void SetSentRallyAttackCount(int value)
        {
            _sentRallyAttackButton.gameObject.SetActive(value > 0);
            SetBadge(_sentRallyAttackButton, value);
        }

        /// <summary>
        /// Only visibility is set here; the label comes from SetBindingThis.
        /// </summary>
        private void SetShowAllianceMissionButton(bool value)
        {
            if (_allianceMissionButton != null)
            {
                _allianceMissionButton.gameObject.SetActive(value);
            }
        }

        /// <summary>
        /// Opens the entry's feature: a page group goes out as a side menu result, a dialog opens here.
        /// </summary>
        private static void OnSideMenuButton(SideMenuView view, NotificationButtonType type)
        {
            // Page-group cases emit synchronously on click. The alert cases emit later, and only
            // when the watchtower dialog completes with a non-null result. Boost, AllianceHelp and
            // Sale open dialogs and emit nothing.
            switch (type)
            {
                case NotificationButtonType.Event:
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.Event, PageGroupNames.EventKey));
                    break;
                case NotificationButtonType.CrystalCastleEvent:
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.CrystalCastleEvent, PageGroupNames.CrystalCastleKey));
                    break;
                case NotificationButtonType.Vip:
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.Vip, PageGroupNames.VipKey));
                    break;
                case NotificationButtonType.AlertScout:
                case NotificationButtonType.AlertEnemy:
                    // Scout and enemy alerts open the same watchtower dialog; its result is
                    // wrapped in a SideMenuResult only when it is not null.
                    view.GetDataBagValue<Belsavio.Common.WatchtowerDialogManager>().ShowAsync().OnSuccess(t => { if (t != null) view._sideMenu.OnNext(new SideMenuResult(t)); }).FireAndForget();
                    break;
                case NotificationButtonType.Boost:
                    view.GetDataBagValue<BoostDialogManager>().ShowAsync().FireAndForget();
                    break;
                case NotificationButtonType.AllianceHelp:
                    // Reads ViewModel.AllianceModel and passes the view's CancelOnDestroy token to
                    // the dialog.
                    Alliance.AllianceJobSupportDialog.ShowAsync(view.ViewModel.AllianceModel, view, view.CancelOnDestroy).FireAndForget();
                    break;
                case NotificationButtonType.Sale:
                    // The payment's sku choice is made before the recommend-item dialog model is
                    // created and set up. The dialog is shown only after SetupAsync succeeds.
                    view.ViewModel.SkuItemContentModel.Payment.ChooseSkuItemForSideMenu();
                    var sale = view.GetDataBagValue<DialogModelFactory>().CreateChargeCoinShopRecommendItem(false);
                    sale.SetupAsync(view.GetDataBagValue<Belsavio.Platforms.Payment.PaymentController>(), view.CancelOnDestroy)
                        .OnSuccessWithTask(() => view.GetDialogGroup().ShowDialogAsync(sale, view.CancelOnDestroy)).FireAndForget();
                    break;
                case NotificationButtonType.FieldBossHelp:
                    // FieldBossHelp and AllianceMission share the alliance page group key and
                    // differ only in NextState; the two rally cases likewise share the alliance
                    // operation key.
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.FieldBossHelp, PageGroupNames.AllianceKey));
                    break;
                case NotificationButtonType.AllianceAttack:
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.SentRallyAttack, PageGroupNames.AllianceOperationKey));
                    break;
                case NotificationButtonType.AllianceDefense:
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.ReceivedRallyAttack, PageGroupNames.AllianceOperationKey));
                    break;
                case NotificationButtonType.AllianceMission:
                    view._sideMenu.OnNext(new SideMenuResult(SideMenuResult.NextState.AllianceMission, PageGroupNames.AllianceKey));
                    break;
            }
        }
    }

    /// <summary>
    /// The side menu entries that report a click.
    /// </summary>
    public enum NotificationButtonType
    {
        /// <summary>
        /// Declaration order gives Event the value 0 through Vip the value 12. Each member is sent
        /// by one click subscription in OnInitialized.
        /// </summary>
        Event,
        AlertScout,
        AlertEnemy,
        AllianceDefense,
        AllianceAttack,
        FieldBossHelp,
        Operation,
        Boost,
        AllianceHelp,
        Sale,
        CrystalCastleEvent,
        AllianceMission,
        Vip,
    }
}
