/*
 * Runs the startup flow as a state machine whose title, opening, preload and hero-selection states
 * each show a page and then move to the Channel state. Channel starts a coroutine that logs out,
 * builds a startup resource manager and registers one coroutine handler for each startup progress
 * message, then waits for the group model's login. The group model decides which progress messages
 * to send. Each handler shows the matching page or dialog and writes the player's answer back into
 * the message's Response. Most handlers share the channel token stored in _groupCt and the
 * resource manager, so both must be set before any message arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Models.Login;
using Belsavio.Models.Login.Progress;
using Belsavio.Pages.Announcement;
using Belsavio.ResourceModel;
using SystemAsync;
using TaskInteraction;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigation;
using TaskStateMachine;
using UnityEngine;
using AssetManager = Belsavio.ResourceModel.AssetManager;
using Object = UnityEngine.Object;

namespace Belsavio.Pages.Startup
{
    public class StartupNavigator : GroupModelStateMachinePageNavigatorBase<StartupGroupModel>
    {
        /// <summary>
        /// Optional factory for a transition that runs only while the title page is waiting for
        /// input; when null, no quit transition is bound.
        /// </summary>
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _applicationQuitTransition;
        /// <summary>
        /// Token of the running Channel state, kept for the handlers because they are invoked by
        /// the login flow rather than by the state machine.
        /// </summary>
        CancellationToken _groupCt;
        /// <summary>
        /// Built anew on each Channel run and used by the login, opening, hero-selection and
        /// preload handlers.
        /// </summary>
        StartupResourcesManager _startupResourcesManager;

        public StartupNavigator(StartupGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> applicationQuitTransition = null) : base(groupModel)
        {
            _applicationQuitTransition = applicationQuitTransition;
        }

        protected override void Initialize()
        {
            // The four page states are registered here and Channel is registered by
            // InitializeAdditional.
            AddState(StartupVisualState.StartupTitle, RunStartupTitle);
            AddState(StartupVisualState.StartupOpening, RunStartupOpening);
            AddState(StartupVisualState.StartupPreload, RunStartupPreload);
            AddState(StartupVisualState.StartupHeroSelection, RunStartupHeroSelection);
            InitializeAdditional();
        }

        Task<TransitionKey> RunStartupTitle(CancellationToken ct)
        {
            return RunAsync<StartupTitlePage>(GroupModel.GetStartupTitle(), StartupTitleTransition, ct);
        }

        Task<TransitionKey> RunStartupOpening(CancellationToken ct)
        {
            return RunAsync<StartupOpeningPage>(GroupModel.GetStartupOpening(), StartupOpeningTransition, ct);
        }

        Task<TransitionKey> RunStartupPreload(CancellationToken ct)
        {
            return RunAsync<StartupPreloadPage>(GroupModel.GetStartupPreload(), StartupPreloadTransition, ct);
        }

        Task<TransitionKey> RunStartupHeroSelection(CancellationToken ct)
        {
            return RunAsync<StartupHeroSelectionPage>(GroupModel.GetStartupHeroSelection(), StartupHeroSelectionTransition, ct);
        }
        #region TransitionAction

        Transition StartupTitleTransition(StartupTitlePage page)
        {
            var composite = new Transition();
            // Each of the four page transitions does no work of its own and returns to Channel.
            composite.Add(Transition.Item(_ => Task.CompletedTask, () => StartupVisualState.Channel));
            return composite;
        }

        Transition StartupOpeningTransition(StartupOpeningPage page)
        {
            var composite = new Transition();
            composite.Add(Transition.Item(_ => Task.CompletedTask, () => StartupVisualState.Channel));
            return composite;
        }

        Transition StartupPreloadTransition(StartupPreloadPage page)
        {
            var composite = new Transition();
            composite.Add(Transition.Item(_ => Task.CompletedTask, () => StartupVisualState.Channel));
            return composite;
        }

        Transition StartupHeroSelectionTransition(StartupHeroSelectionPage page)
        {
            var composite = new Transition();
            composite.Add(Transition.Item(_ => Task.CompletedTask, () => StartupVisualState.Channel));
            return composite;
        }
        #endregion

        #region Channel

        void InitializeAdditional()
        {
            AddState(StartupVisualState.Channel, RunChannel);
        }

        /// <summary>
        /// Keeps a restored state stack when it has entries; a null or empty stack starts at
        /// Channel, so a fresh start yields { Channel }.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            return stateStack != null && stateStack.Any()
                ? stateStack
                : new[] { StartupVisualState.Channel };
        }

        Task<TransitionKey> RunChannel(CancellationToken ct)
        {
            // The coroutine runs unobserved, and the returned task comes from ct rather than from
            // the coroutine, so Channel's outcome does not depend on RunIterator completing.
            TaskHelper.StartCoroutine(RunIterator(ct)).FireAndForget();
            return ct.ToTask<TransitionKey>();
        }

        IEnumerator RunIterator(CancellationToken ct)
        {
            // Logs out first, so every Channel run starts the login flow with no active session.
            GroupModel.Logout();
            // The token and resource manager are stored before AwaitLogin so that the handlers
            // below can read them when the first message arrives.
            _groupCt = ct;
            _startupResourcesManager = new StartupResourcesManager(GroupModel.Game, ((MainScene)MainScene).AssetManager);
            var startupProgressHandler = new Listener<StartupProgress>();
            // Each registration wraps a coroutine handler with StartTask so the listener receives
            // a Task it can await.
            startupProgressHandler.SetAsyncHandler(StartTask<Start>(OnStart));
            startupProgressHandler.SetAsyncHandler(StartTask<Preload>(OnPreloadStarted));
            startupProgressHandler.SetAsyncHandler(StartTask<OpeningStarted>(OnOpeningStarted));
            startupProgressHandler.SetAsyncHandler(StartTask<InitializeHero>(OnHeroSelection));
            startupProgressHandler.SetAsyncHandler(StartTask<UserPolicyConfirm>(OnUserPolicyConfirm));
            startupProgressHandler.SetAsyncHandler(StartTask<RequestPermissions>(OnRequestPermissions));
            startupProgressHandler.SetAsyncHandler(StartTask<LoggedIn>(OnLoggedIn));
            startupProgressHandler.SetAsyncHandler(StartTask<Dissent>(OnDissent));
            startupProgressHandler.SetAsyncHandler(StartTask<RestoreLogin>(OnRestoreLogin));
            startupProgressHandler.SetAsyncHandler(StartTask<ErrorRaised>(OnErrorRaised));
            // The current SynchronizationContext is passed along with the handlers, and this
            // coroutine stays suspended until the login wait finishes.
            yield return GroupModel.AwaitLogin(ct, startupProgressHandler, SynchronizationContext);
        }

        /// <summary>
        /// Adapts a coroutine factory into a Task factory by starting the coroutine through
        /// TaskHelper for each message.
        /// </summary>
        static Func<T, Task> StartTask<T>(Func<T, IEnumerator> iterator)
        {
            return arg => TaskHelper.StartCoroutine(iterator(arg));
        }
        #endregion

        IEnumerator OnStart(Start arg)
        {
            // This source is cancelled once language selection finishes, which ends the quit
            // transition together with the title stage.
            var quitCts = _groupCt.ToCancellationTokenSourceOneWay();
            // _applicationQuitTransition is optional, so a navigator built with the default null
            // argument binds no quit transition here.
            _applicationQuitTransition?.Invoke(null, this).Transit(quitCts.Token).FireAndForget();
            var startTask = NavigateAsync<StartupTitlePage>(GroupModel.GetStartupTitle(), _groupCt);
            yield return startTask;
            var startButtonTask = startTask.Result.AwaitClickStartButton();
            yield return startButtonTask;
            // Response is set before the language dialog, so the chosen login option is recorded
            // even while the language prompt is still open.
            arg.Response = startButtonTask.Result;
            yield return startTask.Result.AwaitLanguageSelection();
            quitCts.Cancel();
        }

        internal DialogGroup DialogGroup { get; set; }

        internal GameObject OverlayCanvas { get; set; }

        IEnumerator OnDissent(Dissent arg)
        {
            yield return DialogGroup.ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_StartupNavigator.YouNeedToAcceptTermsInOrderToPlay, _groupCt);
        }

        IEnumerator OnRestoreLogin(RestoreLogin arg)
        {
            yield return DialogGroup.ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_Common.RestoreLoginToken, _groupCt);
        }

        /// <summary>
        /// Passes the reported error to the ExceptionHandler held in the main scene's data bag and
        /// waits until it finishes handling it.
        /// </summary>
        IEnumerator OnErrorRaised(ErrorRaised arg)
        {
            var handler = ((IComposite)MainScene).GetDataBagValue<ExceptionHandler>();
            yield return handler.Handle(arg.Error);
        }

        IEnumerator OnLoggedIn(LoggedIn arg)
        {
            var assetManager = _startupResourcesManager.AssetManager;
            // Term definitions are loaded before any navigation so the next group can use them.
            yield return assetManager.LoadTermDefinition();
            // The order of checks matters: a single-player tutorial goes to City even during a
            // colosseum teleport, and the announcement group is shown only when no required alert
            // is set and unread announcements remain.
            if (arg.IsSinglePlayerTutorial)
                yield return MainScene.GroupNavigator.NavigateAsync("City");
            else if (((MainScene)MainScene).IsColosseumTeleporting())
                yield return MainScene.GroupNavigator.NavigateAsync("ColosseumTeleport");
            else if (GroupModel.HasRequiredAlert || GroupModel.AllAnnouncementsAreRead)
                yield return MainScene.GroupNavigator.NavigateAsync("City");
            else
            {
                var groupModel = GroupModel.CreateAnnouncementGroupModel();
                yield return MainScene.GroupNavigator.NavigateAsync("Announcement", groupModel);
            }
        }

        IEnumerator OnUserPolicyConfirm(UserPolicyConfirm arg)
        {
            var termsOfServiceDataModel = arg.Policy;
            var termsOfServiceDialogModel = new TermsOfServiceDialogModel(termsOfServiceDataModel, GroupModel.Game.Config.TermsOfServiceUrl);
            // The result of the modal terms dialog becomes the Response, and the flow continues
            // only after the dialog closes.
            var t = DialogGroup.ShowModalResultDialogAsync<bool>(termsOfServiceDialogModel, _groupCt);
            yield return t;
            arg.Response = t.Result;
        }

        IEnumerator OnRequestPermissions(RequestPermissions arg)
        {
            // Looks up the permissions dispatcher in the main scene's data bag and stores the
            // permission check's result as the Response.
            var request = ((IComposite)MainScene).GetDataBagValue<Platforms.RuntimePermissionsDispatcher>().CheckPermissionsAsync(DialogGroup, _groupCt);
            yield return request;
            arg.Response = request.Result;
        }

        IEnumerator OnOpeningStarted(OpeningStarted arg)
        {
            var t = NavigateAsync<StartupOpeningPage>(GroupModel, _groupCt);
            yield return t;
            var main = (MainScene)MainScene;

            var assetManager = _startupResourcesManager.AssetManager;
            // Opening movie resources are loaded while the loading indicator is shown, and the
            // user is asked whether to retry on failure, so the movie is loaded before the page
            // plays it.
            var preloadTask = assetManager.PreloadAsync(_startupResourcesManager.GetOpeningMovieResources(), main.ConfirmRetryAsync, _groupCt);
            yield return main.LoadingIndicator.LoadingOn(_ => preloadTask);
            // This source is not linked to _groupCt. Only the Cancel call after the movie exits
            // stops the background drama preload, which retries only on timeouts.
            var cts = new CancellationTokenSource();
            assetManager.PreloadAsync(_startupResourcesManager.GetOpeningDramaResources(), AutoRetryAsync, cts.Token).FireAndForget();
            yield return t.Result.AwaitExit(_startupResourcesManager, AssetManagerExtensions.OpeningMovieName, GroupModel.MovieVolume, _groupCt);
            cts.Cancel();
        }

        IEnumerator OnHeroSelection(InitializeHero arg)
        {
            var t = NavigateAsync<StartupHeroSelectionPage>(GroupModel, _groupCt);
            yield return t;
            var assetManager = _startupResourcesManager.AssetManager;
            var cts = new CancellationTokenSource();
            // Game resources are loaded in the background while the player chooses a hero. The
            // load is cancelled once a choice is made, and the chosen value is then passed to
            // InitializeHeroAsync.
            assetManager.PreloadAsync(_startupResourcesManager.GetGameResources(), AutoRetryAsync, cts.Token).FireAndForget();
            var tresult = t.Result.AwaitItemClick(_startupResourcesManager, arg, _groupCt);
            yield return tresult;
            cts.Cancel();
            yield return GroupModel.InitializeHeroAsync(tresult.Result);
        }

        IEnumerator OnPreloadStarted(Preload arg)
        {
            var assetManager = _startupResourcesManager.AssetManager;
            // AllGame selects the full game resources, and any other preload type selects the
            // opening drama resources.
            var resourceInfos = arg.Type == Preload.PreloadType.AllGame
                ? _startupResourcesManager.GetGameResources()
                : _startupResourcesManager.GetOpeningDramaResources();
            var isCached = assetManager.IsCached(resourceInfos);
            // When everything is already cached, no preload page is shown.
            if (isCached) yield break;
            var t = NavigateAsync<StartupPreloadPage>(GroupModel, _groupCt);
            yield return t;
            var isNewcomer = arg.IsNewcomer;
            var tips = GroupModel.GetLoadingTipsMasters();
            var tPreload = t.Result.AwaitPreload(assetManager.GetPreLoader(resourceInfos), isNewcomer, tips, _startupResourcesManager.ResourceModel);
            // The screen is kept awake during the download, and the continuation attached to
            // tPreload restores the system sleep setting.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            tPreload.Fire(_ => { Screen.sleepTimeout = SleepTimeout.SystemSetting; });
            yield return tPreload;
        }

        /// <summary>
        /// Retries silently only when the failure is a timeout and gives up on any other exception,
        /// without asking the user.
        /// </summary>
        Task<bool> AutoRetryAsync(ConfirmRetryArg arg)
        {
            return Task.FromResult(arg.Exception.IsTimeout());
        }
    }
}
