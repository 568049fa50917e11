/*
 * Drives the alliance screens as a state machine: each integer state is registered with a runner
 * that shows one page built from the shared AllianceGroupModel, and each page's transition table
 * maps awaited page events to the next state or to a named group such as "Field" or "Ranking".
 * GetInitialState chooses the entry state from the group model's initializing setting when no
 * saved stack is given. Transition handlers often write into GroupModel (CurrentBoss,
 * InitializingSetting, CreationInfo, SelectedAllianceBoardItem) just before switching state, and
 * the next state's runner or dialog reads those values back. The field boss march state runs a
 * dialog inside the help request page and hands off to the field group when the player marches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Pages.Field;
using Belsavio.ResourceModel;
using TaskNavigation.Navigation;
using TaskStateMachine;
using SystemAsync;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// Page navigator for the alliance group; every state runner reads its page model from the
    /// inherited GroupModel.
    /// </summary>
    public class AllianceNavigator
        : GroupModelStateMachinePageNavigatorBase<AllianceGroupModel>
    {
        /// <summary>
        /// StateBack (0) is not registered with AddState; recommendation return and reinforcement
        /// run-to-end both return it as their target.
        /// </summary>
        private const int StateBack = 0;
        private const int StateAlliance = 1;
        private const int StateAllianceCreation = 2;
        private const int StateAllianceRecommendation = 3;
        private const int StateAllianceReinforcement = 4;
        private const int StateAllianceProfile = 5;
        private const int StateAllianceGift = 6;
        private const int StateAllianceFieldBossHelpRequest = 7;
        private const int StateAllianceRecruitment = 8;
        private const int StateAllianceProfileEditing = 9;
        private const int StateAllianceSymbolSelection = 10;
        private const int StateAllianceAuthorityTable = 11;
        private const int StateAllianceBoard = 12;
        private const int StateAllianceBoardCreation = 13;
        private const int StateAllianceMission = 14;
        /// <summary>
        /// Negative value kept apart from the page states 1 to 14; it is registered like the others
        /// and reached only from the mission page's history selection.
        /// </summary>
        private const int StateAllianceMissionHistory = -1;
        /// <summary>
        /// States from 101 up reuse a page class already used by a lower state but attach a
        /// different transition table, so the same page behaves differently depending on where it
        /// was opened from.
        /// </summary>
        private const int StateAllianceSymbolSelectionFromAllianceCreation = 101;
        private const int StateAllianceProfileFromAlliance = 102;
        private const int StateMarchFieldBoss = 103;

        /// <summary>
        /// Optional caller-supplied factory for the transitions shared by every page; may be null.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public AllianceNavigator(
            AllianceGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        /// <summary>
        /// Delegates to the injected factory; with no factory supplied there is no common
        /// transition and null is returned.
        /// </summary>
        protected override Transition GetCommonTransition(
            object dataContext,
            StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition != null
                ? _commonTransition.Invoke(dataContext, (StateMachinePageNavigatorBase)pageNavigator)
                : null;
        }

        /// <summary>
        /// Registers all page states 1 to 14 plus the mission history state, then the three
        /// context-specific states via InitializeAdditional.
        /// </summary>
        protected override void Initialize()
        {
            AddState(StateAlliance, RunAlliance);
            AddState(StateAllianceCreation, RunAllianceCreation);
            AddState(StateAllianceRecommendation, RunAllianceRecommendation);
            AddState(StateAllianceReinforcement, RunAllianceReinforcement);
            AddState(StateAllianceProfile, RunAllianceProfile);
            AddState(StateAllianceGift, RunAllianceGift);
            AddState(StateAllianceFieldBossHelpRequest, RunAllianceFieldBossHelpRequest);
            AddState(StateAllianceRecruitment, RunAllianceRecruitment);
            AddState(StateAllianceProfileEditing, RunAllianceProfileEditing);
            AddState(StateAllianceSymbolSelection, RunAllianceSymbolSelection);
            AddState(StateAllianceAuthorityTable, RunAllianceAuthorityTable);
            AddState(StateAllianceBoard, RunAllianceBoard);
            AddState(StateAllianceBoardCreation, RunAllianceBoardCreation);
            AddState(StateAllianceMission, RunAllianceMission);
            AddState(StateAllianceMissionHistory, RunAllianceMissionHistory);

            InitializeAdditional();
        }

        /// <summary>
        /// Each runner follows the same shape: build the page model from GroupModel, show the page
        /// type, and wait on the transition table built by the matching *Transition method.
        /// </summary>
        private Task<TransitionKey> RunAlliance(CancellationToken ct)
        {
            return RunAsync<AlliancePage>(
                GroupModel.GetAlliance(),
                AllianceTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceCreation(CancellationToken ct)
        {
            return RunAsync<AllianceCreationPage>(
                GroupModel.GetAllianceCreation(),
                AllianceCreationTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceRecommendation(CancellationToken ct)
        {
            return RunAsync<AllianceRecommendationPage>(
                GroupModel.GetAllianceRecommendation(),
                AllianceRecommendationTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceReinforcement(CancellationToken ct)
        {
            return RunAsync<AllianceReinforcementPage>(
                GroupModel.GetAllianceReinforcement(),
                AllianceReinforcementTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceProfile(CancellationToken ct)
        {
            return RunAsync<AllianceProfilePage>(
                GroupModel.GetAllianceProfile(),
                AllianceProfileTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceGift(CancellationToken ct)
        {
            return RunAsync<AllianceGiftPage>(
                GroupModel.GetAllianceGift(),
                AllianceGiftTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceFieldBossHelpRequest(CancellationToken ct)
        {
            return RunAsync<AllianceFieldBossHelpRequestPage>(
                GroupModel.GetAllianceFieldBossHelpRequest(),
                AllianceFieldBossHelpRequestTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceRecruitment(CancellationToken ct)
        {
            return RunAsync<AllianceRecruitmentPage>(
                GroupModel.GetAllianceRecruitment(),
                AllianceRecruitmentTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceProfileEditing(CancellationToken ct)
        {
            return RunAsync<AllianceProfileEditingPage>(
                GroupModel.GetAllianceProfileEditing(),
                AllianceProfileEditingTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceSymbolSelection(CancellationToken ct)
        {
            return RunAsync<AllianceSymbolSelectionPage>(
                GroupModel.GetAllianceSymbolSelection(),
                AllianceSymbolSelectionTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceAuthorityTable(CancellationToken ct)
        {
            return RunAsync<AllianceAuthorityTablePage>(
                GroupModel.GetAllianceAuthorityTable(),
                AllianceAuthorityTableTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceBoard(CancellationToken ct)
        {
            return RunAsync<AllianceBoardPage>(
                GroupModel.GetAllianceBoard(),
                AllianceBoardTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceBoardCreation(CancellationToken ct)
        {
            return RunAsync<AllianceBoardCreationPage>(
                GroupModel.GetAllianceBoardCreation(),
                AllianceBoardCreationTransition,
                ct);
        }

        private Task<TransitionKey> RunAllianceMission(CancellationToken ct)
        {
            return RunAsync<AllianceMissionPage>(
                GroupModel.GetAllianceMission(),
                AllianceMissionTransition,
                ct);
        }

        /// <summary>
        /// Uses RunInPageAsync rather than RunAsync with the same page type and model as
        /// StateAllianceMission, and waits only on AwaitMissionHistoryReturn through
        /// AllianceMissionHistoryTransition.
        /// </summary>
        private Task<TransitionKey> RunAllianceMissionHistory(CancellationToken ct)
        {
            return RunInPageAsync<AllianceMissionPage>(
                GroupModel.GetAllianceMission(),
                AllianceMissionHistoryTransition,
                ct);
        }

        /// <summary>
        /// The checks are ordered and apply only when no saved stack is given; for example, with
        /// both AllianceId set and RequiredFieldBossHelp true the profile state wins. If none
        /// match, the given stack is returned unchanged, which is null in the fresh case.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // An alliance id in the initializing setting opens that alliance's profile directly,
            // as set by the recommendation page's show action.
            if (stateStack == null && GroupModel.InitializingSetting.AllianceId.HasValue)
            {
                return new int[] { StateAllianceProfile };
            }
            else if (stateStack == null && GroupModel.InitializingSetting.RequiredFieldBossHelp)
            {
                return new int[] { StateAllianceFieldBossHelpRequest };
            }
            else if (stateStack == null && GroupModel.InitializingSetting.RequiredAllianceMission)
            {
                return new int[] { StateAllianceMission };
            }
            else if (stateStack == null && GroupModel.CanJoinAlliance)
            {
                // Players who can still join an alliance start at the recommendation list;
                // otherwise the stack is passed through.
                return new int[] { StateAllianceRecommendation };
            }
            else
            {
                return stateStack;
            }
        }

        /// <summary>
        /// Registers the states whose pages are shared with another state but carry a
        /// context-specific transition table.
        /// </summary>
        private void InitializeAdditional()
        {
            AddState(StateAllianceSymbolSelectionFromAllianceCreation, RunAllianceSymbolSelectionFromAllianceCreation);
            AddState(StateAllianceProfileFromAlliance, RunAllianceProfileFromAlliance);
            AddState(StateMarchFieldBoss, RunMarchFieldBoss);
        }

        private Task<TransitionKey> RunAllianceSymbolSelectionFromAllianceCreation(CancellationToken ct)
        {
            return RunAsync<AllianceSymbolSelectionPage>(
                GroupModel.GetAllianceSymbolSelection(),
                AllianceSymbolSelectionFromAllianceCreationTransition,
                ct);
        }

        /// <summary>
        /// Same profile page as StateAllianceProfile, but with the edit action and no footer menu,
        /// because it is opened from the alliance management menu.
        /// </summary>
        private Task<TransitionKey> RunAllianceProfileFromAlliance(CancellationToken ct)
        {
            return RunAsync<AllianceProfilePage>(
                GroupModel.GetAllianceProfile(),
                AllianceProfileFromAllianceTransition,
                ct);
        }

        /// <summary>
        /// Stays on the help request page and, instead of a transition table, runs the page's march
        /// flow with a dialog-args factory; the result of that flow becomes the next transition
        /// key. CurrentBoss must already be set by AllianceFieldBossHelpRequestTransition.
        /// </summary>
        private Task<TransitionKey> RunMarchFieldBoss(CancellationToken ct)
        {
            return this.RunInPageAsync<AllianceFieldBossHelpRequestPage>(GroupModel.GetAllianceFieldBossHelpRequest(), ct0 =>
            {
                var page = this.CurrentPage as AllianceFieldBossHelpRequestPage;
                return page.MarchAsync(false, ct1 => CreateFieldBossDialogArgsAsync(page, ct1), ct0);
            }, ct);
        }

        /// <summary>
        /// Turns the iterator below into a task through TaskHelper.StartCoroutine; the iterator
        /// reports its value through the setResult callback, so the task's result is whatever it
        /// passes there.
        /// </summary>
        private Task<FieldDialogArgs<FieldBossDialogResult>> CreateFieldBossDialogArgsAsync(AllianceFieldBossHelpRequestPage page, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<FieldDialogArgs<FieldBossDialogResult>>(setResult =>
            {
                return CreateFieldBossDialogArgsIterator(setResult, page, ct);
            }, null);
        }

        /// <summary>
        /// Builds the field boss dialog arguments step by step: create a boss updater, start its
        /// update loop on GroupModel.CurrentBoss, preload the boss texture, then package the view
        /// model with the dialog's open, close and closed callbacks.
        /// </summary>
        private System.Collections.IEnumerator CreateFieldBossDialogArgsIterator(
            Action<FieldDialogArgs<FieldBossDialogResult>> setResult,
            AllianceFieldBossHelpRequestPage page,
            CancellationToken ct)
        {
            var tBu = GroupModel.CreateFieldBossUpdaterAsync(ct);
            // Yielding the task suspends the coroutine until the updater has been created, so
            // reading Result afterwards does not block.
            yield return tBu;

            var bossUpdater = tBu.Result;
            bossUpdater.StartUpdateLoop(GroupModel.CurrentBoss);
            // If the token is cancelled at any later point, the updater is disposed through this
            // registration; the registration is kept so onClosing can remove it on a normal close.
            var reg = ct.Register(() => bossUpdater.DisposeAsync().FireAndForget());
            // Checked after the registration so an updater created before a cancellation is still
            // disposed by the callback above.
            ct.ThrowIfCancellationRequested();
            var vm = GroupModel.CreateFieldBossDialogModel(bossUpdater);
            var mainScene = page.MainScene;
            bossUpdater.StartUpdateLoop(GroupModel.CurrentBoss);
            // The dialog's boss image is loaded before the arguments are handed over; the id comes
            // from the boss detail in the freshly built view model.
            yield return page.PreloadFieldBossTextureAsync(vm.BossDetail.FieldBoss.FieldBossMaster.ImageId);
            ct.ThrowIfCancellationRequested();
            // Hides the header and footer with a 0.1 second transition when the dialog's data
            // context starts changing.
            Action onDataContextChanging = () =>
            {
                mainScene.SetHeaderFooterActive(false, true, 0.1f);
            };
            // Restores the header and footer immediately when the dialog closes. On a normal close
            // the updater is disposed here and the cancellation registration removed; after
            // cancellation the registration callback has already taken care of disposal.
            Action onClosing = () =>
            {
                mainScene.SetHeaderFooterActive(true, true, 0f);
                if (!ct.IsCancellationRequested)
                {
                    bossUpdater.DisposeAsync().FireAndForget();
                    reg.Dispose();
                }
            };
            // Maps the dialog result to the next transition: a march records the recommended boss
            // and switches to the "Field" group for the chosen job; an invalid result reloads the
            // help request list in the background before going back; a cancel or any other type
            // just goes back a page.
            AsyncFunc<FieldBossDialogResult, TransitionKey> onClosedAsync = (res, ct0) =>
            {
                switch (res.Type)
                {
                    case FieldBossDialogResultType.MarchFieldBoss:
                        GroupModel.TrySetRecommendFieldBoss(res.Job);
                        var transitionKey = new TransitionKey("Field", GroupModel.CreateFieldGroupModel(res.Job));
                        return Task.FromResult(transitionKey);
                    case FieldBossDialogResultType.Invalid:
                        page.ViewModel.LoadAsync().FireAndForget();
                        break;
                    case FieldBossDialogResultType.Cancel:
                    default:
                        break;
                }
                return Task.FromResult(TransitionKey.PageBack);
            };
            setResult(new FieldDialogArgs<FieldBossDialogResult>(vm, onDataContextChanging, onClosing, onClosedAsync, ct));
        }

        /// <summary>
        /// Each Transition.Item pairs an awaited page event with its target, either an int state
        /// inside this navigator or a TransitionKey naming another group and its model.
        /// </summary>
        private Transition AllianceTransition(AlliancePage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitGift, () => StateAllianceGift));
            t.Add(Transition.Item(page.AwaitFieldBossHelpRequest, () => StateAllianceFieldBossHelpRequest));
            t.Add(Transition.Item(page.AwaitAllianceBoard, () => StateAllianceBoard));
            // The management menu returns a result value whose target is picked by
            // GetAllianceVisualState.
            t.Add(Transition.Item(page.AwaitManagementMenu, result => GetAllianceVisualState(result)));
            // Leaving rebuilds the alliance group from the current model so the alliance screens
            // start over with the new membership.
            t.Add(Transition.Item(page.AwaitLeaveAlliance,
                () => new TransitionKey("Alliance", new AllianceGroupModel(GroupModel))));
            t.Add(Transition.Item(page.AwaitSentRallyAttack,
                () => new TransitionKey("AllianceOperation", GroupModel.SentRallyAttackGroupModel)));
            t.Add(Transition.Item(page.AwaitReceivedRallyAttack,
                () => new TransitionKey("AllianceOperation", GroupModel.ReceivedRallyAttackGroupModel)));
            t.Add(Transition.Item(page.AwaitRankingAllianceMember,
                () => new TransitionKey("Ranking", GroupModel.RankingGroupModelForAllianceMember)));

            return t;
        }

        /// <summary>
        /// Translates a management menu choice into a state or group switch; any value not listed
        /// here throws InvalidOperationException.
        /// </summary>
        private TransitionKey GetAllianceVisualState(AllianceManagementMenuResult result)
        {
            switch (result)
            {
                case AllianceManagementMenuResult.OpenRecruitmentSetting:
                    return new TransitionKey(StateAllianceRecruitment);
                case AllianceManagementMenuResult.ConfirmAllianceProfile:
                    // The profile state reads InitializingSetting, so it is pointed at the
                    // player's own alliance before entering the management-menu variant of the
                    // profile page.
                    GroupModel.InitializingSetting = AllianceGroupSetting.ToMyAllianceProfile();
                    return new TransitionKey(StateAllianceProfileFromAlliance);
                case AllianceManagementMenuResult.Dissolution:
                    // Dissolution restarts the alliance group, the same way leaving does.
                    return new TransitionKey("Alliance", new AllianceGroupModel(GroupModel));
                case AllianceManagementMenuResult.ConfirmRank:
                    return new TransitionKey(StateAllianceAuthorityTable);
                case AllianceManagementMenuResult.SendMail:
                    return new TransitionKey("Report", GroupModel.CreateReportGroupModelToMailCreation());
                case AllianceManagementMenuResult.ConfirmMemorialTitle:
                    // Memorial titles are opened for the player's own alliance detail held by the
                    // group model.
                    return new TransitionKey("MemorialTitle", GroupModel.CreateMemorialTitleGroupModel(GroupModel.MyAllianceDetail.Item));
                default:
                    throw new InvalidOperationException("ここに来てはいけないエラー");
            }
        }

        /// <summary>
        /// Return goes to the recommendation state explicitly rather than back a page; picking a
        /// symbol uses the creation-specific symbol state, which stores the choice locally instead
        /// of updating it remotely.
        /// </summary>
        private Transition AllianceCreationTransition(AllianceCreationPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => StateAllianceRecommendation));
            t.Add(Transition.Item(page.AwaitAllianceCreation, () => new TransitionKey("Alliance", new AllianceGroupModel(GroupModel))));
            t.Add(Transition.Item(page.AwaitSymbolImage, () => StateAllianceSymbolSelectionFromAllianceCreation));
            return t;
        }

        /// <summary>
        /// Return uses StateBack; the other actions either open creation, rejoin the alliance
        /// group, or open another alliance's profile.
        /// </summary>
        private Transition AllianceRecommendationTransition(AllianceRecommendationPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => StateBack));
            t.Add(Transition.Item(page.AwaitClickAllianceCreationButton, () =>
            {
                // Resets CreationInfo before the creation page opens, so a symbol chosen in an
                // earlier attempt is not carried over.
                GroupModel.InitializeCreationInfo();
                return StateAllianceCreation;
            }));
            t.Add(Transition.Item(page.AwaitJoinAlliance, () => new TransitionKey("Alliance", new AllianceGroupModel(GroupModel))));
            // This overload runs the action with the page's alliance id and then moves to the
            // fixed state; the profile state then reads the id from InitializingSetting.
            t.Add(Transition.Item(page.AwaitShowAlliance, allianceId =>
            {
                GroupModel.InitializingSetting = AllianceGroupSetting.ToAllianceProfile(allianceId);
            }, StateAllianceProfile));
            return t;
        }

        private Transition AllianceReinforcementTransition(AllianceReinforcementPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitRunToEnd, () => StateBack));
            return t;
        }

        /// <summary>
        /// Showing the footer menu happens while the transition table is built, that is each time
        /// this profile state runs.
        /// </summary>
        private Transition AllianceProfileTransition(AllianceProfilePage page)
        {
            page.ShowFooterMenu();
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitJoinAlliance, () => new TransitionKey("Alliance", new AllianceGroupModel(GroupModel))));
            // The memorial title group is built for the alliance reported by the page event, not
            // for the player's own alliance.
            t.Add(Transition.Item(page.AwaitMemorialTitle, alliance => new TransitionKey("MemorialTitle", GroupModel.CreateMemorialTitleGroupModel(alliance))));
            return t;
        }
        private Transition AllianceProfileFromAllianceTransition(AllianceProfilePage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitEdit, () => StateAllianceProfileEditing));
            return t;
        }

        private Transition AllianceGiftTransition(AllianceGiftPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return t;
        }

        /// <summary>
        /// Only a finished request whose detail is a field boss leads on to the march state; any
        /// other detail type goes back a page.
        /// </summary>
        private Transition AllianceFieldBossHelpRequestTransition(AllianceFieldBossHelpRequestPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitRunToEnd, result =>
            {
                if (result.Detail.Discriminator == FieldDetailType.FieldBoss)
                {
                    // Stored on the group model because RunMarchFieldBoss and the dialog iterator
                    // read CurrentBoss rather than receiving it as an argument.
                    GroupModel.CurrentBoss = (FieldDetailFieldBoss)result.Detail;
                    return new TransitionKey(StateMarchFieldBoss);
                }
                return TransitionKey.PageBack;
            }));

            return t;
        }

        private Transition AllianceRecruitmentTransition(AllianceRecruitmentPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            return t;

        }

        private Transition AllianceProfileEditingTransition(AllianceProfileEditingPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitUpdateAllianceIcon, () => StateAllianceSymbolSelection));
            t.Add(Transition.Item(page.AwaitMemorialTitle, () => new TransitionKey("MemorialTitle", GroupModel.CreateMemorialTitleGroupModel(GroupModel.MyAllianceDetail.Item))));
            return t;
        }

        /// <summary>
        /// Used when the alliance already exists: the chosen icon is sent through
        /// GroupModel.UpdateIconAsync, and the page goes back only after that task finishes.
        /// </summary>
        private Transition AllianceSymbolSelectionTransition(AllianceSymbolSelectionPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitUpdateAllianceIcon,
                (iconId, ct) => GroupModel.UpdateIconAsync(iconId),
                TransitionKey.PageBack));

            return t;
        }

        /// <summary>
        /// Used during creation, where no alliance exists yet: the icon id is only stored in
        /// CreationInfo for the creation request.
        /// </summary>
        private Transition AllianceSymbolSelectionFromAllianceCreationTransition(AllianceSymbolSelectionPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitUpdateAllianceIcon,
                (iconId) =>
                {
                    GroupModel.CreationInfo.IconId = iconId;
                },
                TransitionKey.PageBack));

            return t;
        }

        private Transition AllianceAuthorityTableTransition(AllianceAuthorityTablePage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return t;
        }

        /// <summary>
        /// The selected board item is stored on the group model before the creation state opens, so
        /// the board creation page can read which item it was opened from.
        /// </summary>
        private Transition AllianceBoardTransition(AllianceBoardPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitWrite, item => GroupModel.SelectedAllianceBoardItem = item, StateAllianceBoardCreation));
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return t;
        }

        private Transition AllianceBoardCreationTransition(AllianceBoardCreationPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn,
                () => TransitionKey.PageBack));

            return t;
        }

        /// <summary>
        /// Selecting history moves to the negative mission history state, which is served by the
        /// same mission page.
        /// </summary>
        private Transition AllianceMissionTransition(AllianceMissionPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            t.Add(Transition.Item(page.AwaitMissionHistorySelect, () => StateAllianceMissionHistory));

            return t;
        }

        /// <summary>
        /// Only the history's own return event is awaited here, leading back a page.
        /// </summary>
        private Transition AllianceMissionHistoryTransition(AllianceMissionPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(page.AwaitMissionHistoryReturn, () => TransitionKey.PageBack));

            return t;
        }
    }
}
