/*
 * Runs the city screen. On initialization it starts the city music, binds a CityViewModel built
 * from the CityGroupModel, and subscribes to the view's navigation streams, turning each emitted
 * choice into a TransitionKey passed to NavigateTo. Once loaded, it shows the pending daily login
 * bonus dialogs, then asks about system gifts. After that it re-runs the login bonus notices
 * whenever the valiant level, ranking events, login bonuses, alliance missions or the stronghold
 * change, or a field boss protocol activates. When the page is cached and recycled, its background
 * content moves to and from the main scene's background canvas.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.Common;
using Belsavio.Common.Event;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Platforms;
using Belsavio.Platforms.Payment;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.Hospital;
using Belsavio.Pages.Soldier;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.Mission;
using Belsavio.Pages.Others;
using Belsavio.Pages;
using Belsavio.Pages.Field;
using GeneratedCommon.Tasks;
using SystemAsync;
using TaskStateMachine;
using UnityEngine;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using OperationType = Belsavio.Pages.AllianceOperation.OperationType;

namespace Belsavio.Pages.City
{
    public partial class CityPage : CustomPageBase,
        IComposite, IAudioConsumer, IDialogUser,
        IDisposable,
        Belsavio.Pages.ISpecialFadePage,
        TaskNavigation.Behaviours.ICacheablePage
    {
        private CityGroupModel _data = null;
        [SerializeField]
        private CityView _cityView = null;
        /// <summary>
        /// Raised when the player accepts the system gift prompt; the present-list transition
        /// follows it.
        /// </summary>
        Subject<Null> _awaitSystemGift = new Subject<Null>();
        /// <summary>
        /// The DramaManager property fills this on first use.
        /// </summary>
        DramaManager _dramaManager = null;

        #region ICacheablePage implements

        void TaskNavigation.Behaviours.ICacheablePage.OnCached()
        {
        }

        /// <summary>
        /// Only fading out animates, passing 0.3 to the scaler; fading in completes at once,
        /// matching HasFadeIn returning false.
        /// </summary>
        Task Belsavio.Pages.ISpecialFadePage.FadeAsync(bool fadeOut, CancellationToken ct)
        {
            return fadeOut ? _cityView.Scaler.ScaleAsync(0.3f, ct) : Task.CompletedTask;
        }

        #endregion // ICacheablePage implements

        protected override void OnDataContextChanged()
        {
            // This is a cast, not an as, so a data context of any other type throws here instead
            // of leaving _data null for the methods that read it.
            _data = (CityGroupModel) DataContext;
        }

        protected override CommonView View
        {
            get
            {
                return _cityView;
            }
        }

        public override bool HasFadeIn
        {
            get
            {
                return false;
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // Skipped when the view has no background content or there is no main scene, so the
            // page still starts without them.
            if (_cityView.BackgroundCanvasContent != null && MainScene != null)
            {
                _cityView.BackgroundCanvasContent.BackgroundCanvas = MainScene.BackgroundCanvas.transform;
                _cityView.BackgroundCanvasContent.MoveToBackground();
            }
        }

        /// <summary>
        /// The finally moves the background content back out of the main scene's background canvas
        /// even if resetting the scaler throws. OnRecycled moves it in again.
        /// </summary>
        public void OnCaching()
        {
            try
            {
                _cityView.Scaler.Reset();
            }
            finally
            {
                _cityView.BackgroundCanvasContent.MoveBackFromBackground();
            }
        }

        public void OnRecycled()
        {
            _cityView.BackgroundCanvasContent.MoveToBackground();
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            this.CreateDialogGroup<CityPage>();

            this.Play(MusicNames.City).FireAndForget(); // 待つ必要はない

            var data = _data.CreateCityViewModel();
            // The view gets its data context before the navigation streams are subscribed below.
            yield return _cityView.SetDataContextAsync(data);

            var disposable = SubscribeNavigation();
            // The navigation subscription lives until ct is cancelled. After that, the view
            // streams no longer reach NavigateTo.
            ct.Register(disposable.Dispose);
        }

        protected override IEnumerator LoadedIterator
        {
            get
            {
                /*--
                // 通知の表示
                --*/
                {
                    // The iterator only suspends when the coroutine is still running, so notices
                    // that finish immediately do not hold up the next step.
                    var task = WelneLio.TaskHelper.StartCoroutine(ShowNoticeIterator(NavigationToken), null);
                    if (!task.IsCompleted)
                    {
                        yield return task;
                    }
                }

                /*--
                // システムプレゼント対応
                --*/

                {
                    // This starts only after the login bonus notices are done, so the gift prompt
                    // comes after them.
                    var task = WelneLio.TaskHelper.StartCoroutine(ShowSystemGiftNoticeDialogIterator(NavigationToken), null);
                    if (!task.IsCompleted)
                    {
                        yield return task;
                    }
                }

                var pam = this.GetDataBagValue<ProtocolActivationManager>();
                // Each source is cast to object so that streams with different item types can
                // merge into one change signal. Among protocol activations, only FieldBoss counts.
                var changed = Observable.Merge(
                    _data.ValiantLevelChanged.Select(x => (object) x),
                    _data.EventOutlines.ItemUpdated().Select(x => (object) x),
                    _data.AcquiredLoginBonuses.ItemUpdated().Select(x => (object) x),
                    _data.AllianceMissionResults.ItemAdded().Select(x => (object) x),
                    _data.CityModel.Stronghold.ItemUpdated().Select(x => (object) x),
                    pam.Acticated.Where(x => x == ProtocolActivationType.FieldBoss).Select(x => (object) x)
                );

                /*--
                // 表示するもの変更時
                --*/

                DataContextDisposables.Add(changed.SubscribeSynchronously((_, token) =>
                {
                    // Each change re-runs the daily bonus notices with that change's token, and
                    // the task goes back to SubscribeSynchronously. The subscription is kept in
                    // DataContextDisposables so it ends with the data context.
                    var task = WelneLio.TaskHelper.StartCoroutine(ShowNoticeIterator(token), null);
                    return task;
                }));

                yield break;
            }
        }

        #region 画面起動時通知

        /// <summary>
        /// Returns a completed task when the bonus master is not an IDramaHolder or has no drama,
        /// so callers can yield it without checking.
        /// </summary>
        private Task TryPlayDramaAsync(LoginBonusMaster bonusMaster, CancellationToken ct)
        {
            var holder = bonusMaster as IDramaHolder;
            if (holder == null) return Task.CompletedTask;
            var drama = holder.Drama;
            if (drama == null) return Task.CompletedTask;
            return DramaManager.PlayDramaAsync(drama, ct);
        }

        /// <summary>
        /// Each acquired daily bonus is shown in its dialog, which marks it read, then its drama
        /// plays.
        /// </summary>
        private IEnumerator ShowNoticeIterator(CancellationToken ct)
        {
            // ToArray takes a snapshot before any dialog opens, so bonuses that change while
            // dialogs are showing do not disturb this loop.
            foreach (var bonus in _data.GetAcquiredDailyBonus().ToArray())
            {
                yield return this.GetDialogGroup().ShowModalDialogAsync(new LoginBonusDailyDialogModel(_data.LoginBonusModel, bonus), ct);
                yield return TryPlayDramaAsync(bonus.LoginBonusMaster, ct);
            }
        }

        /// <summary>
        /// Asks once per change of the system gift count whether to open the present list.
        /// </summary>
        private IEnumerator ShowSystemGiftNoticeDialogIterator(CancellationToken ct)
        {
            if (!_data.IsSystemGiftCountChanged) yield break;
            // The cache is refreshed before the zero check and the prompt, so the refresh happens
            // whether or not the dialog is shown or accepted.
            _data.UpdateSystemGiftCountCache();
            var count = _data.SystemGiftCount;
            if (count == 0) yield break;

            // For example, a count of 3 is formatted into the localized prompt and shown as a
            // Yes/No confirmation.
            var task = this.GetDialogGroup().ShowConfirmationMessageAsync(string.Format(I2.Loc.ScriptLocalization.TermDefinition.PromptToReceiveSystemGiftFormat, count), ct, CommonDialogMode.YesNo);
            yield return task;
            // Only a Yes answer pushes a value; a No leaves navigation untouched.
            if (task.Result) _awaitSystemGift.OnNext(null);
        }

        #endregion // 画面起動時通知

        private DramaManager DramaManager
        {
            get
            {
                // Looks the manager up in the data bag on first access and keeps it. A null lookup
                // is tried again on the next access.
                return _dramaManager = _dramaManager ?? this.GetDataBagValue<DramaManager>();
            }
        }

        #region ページ内遷移の購読

        /// <summary>
        /// Each view stream maps to a TransitionKey naming the target group, together with a group
        /// model where the target needs one. These models are built when each event fires, not at
        /// subscription time.
        /// </summary>
        private IDisposable SubscribeNavigation()
        {
            // 都市画面自体の遷移
            var baseNavigate = _cityView.Navigate.Select(x => new TransitionKey(x));
            // 同盟作戦の遷移
            var navigateToAllianceOperation =
                _cityView.NavigateToAllianceOperation.Select(x => new TransitionKey("AllianceOperation", _data.CreateAllianceOperationGroupModel(x)));
            // 兵舎の遷移
            var navigateToSoldierCreation =
                _cityView.NavigateToSoldierCreation.Select(x => new TransitionKey("Soldier", _data.CreateSoldierGroupModel(x)));
            // 病院の遷移
            var navigateToHospital =
                _cityView.NavigateToHospital.Select(x => new TransitionKey("Hospital", _data.CreateHospitalGroupModel(x)));
            // クエスト画面の遷移(バトル画面へは別フロー)
            var navigateToQuest =
                _cityView.NavigateToQuest.Select(x => new TransitionKey("Mission", this.GetDataBagValue<GroupModelFactory>().CreateMission(x)));
            // プレゼント一覧の遷移
            var navigateToPresent =
                _awaitSystemGift.Select(_ => new TransitionKey("Others", this.GetDataBagValue<GroupModelFactory>().CreateOthers(OthersGroupModelSetting.ToSystemGift())));
            // サイドメニュースワイプバーによる遷移
            var sideMenu =
                _cityView.SideMenuResult.Select(x =>
                {
                    // Stays null for any side menu state not listed here, so those transitions
                    // carry only the group name from x.NextGroup.
                    object model = default(object);
                    switch (x.State)
                    {
                        case SideMenuResult.NextState.GoToField:
                            // When JobId is set, the field tracks that job instead of only
                            // watching the position.
                            model = _data.CreateFieldGroupModel(x.Position.AsVector(), x.JobId);
                            break;

                        case SideMenuResult.NextState.FieldBossHelp:
                            model = _data.CreateAllianceGroupModel(AllianceGroupSetting.ToAllianceFieldBossHelpRequest());
                            break;

                        case SideMenuResult.NextState.SentRallyAttack:
                            model = _data.CreateAllianceOperationGroupModel(OperationType.SentRallyAttack);
                            break;

                        case SideMenuResult.NextState.ReceivedRallyAttack:
                            model = _data.CreateAllianceOperationGroupModel(OperationType.ReceivedRallyAttack);
                            break;

                        case SideMenuResult.NextState.AllianceMission:
                            model = _data.CreateAllianceGroupModel(AllianceGroupSetting.ToAllianceMissionRequest());
                            break;
                    }

                    return new TransitionKey(x.NextGroup, model);
                });

            // All streams share one subscription, so disposing the returned handle stops every
            // in-page navigation at once.
            return Observable.Merge
            (
                baseNavigate,
                navigateToAllianceOperation,
                navigateToSoldierCreation,
                navigateToHospital,
                navigateToQuest,
                navigateToPresent,
                sideMenu
            ).Subscribe(x => NavigateTo(x));
        }

        #endregion // ページ内遷移の購読

        # region 終了時の処理
        public void Dispose()
        {
            // Stores where the player left the city view, so the next CityViewModel created from
            // this group model starts there.
            _data.ViewPosition = _cityView.ViewPosition;
        }
        # endregion 終了時の処理
    }
}
