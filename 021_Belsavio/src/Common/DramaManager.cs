using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common.Drama;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using GeneratedCommon.Tasks;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio.UI.Controls;
using GetDramaResult = Belsavio.Models.QuestModel.GetDramaResult;

namespace Belsavio.Common
{
    /// <summary>
    /// Plays the story dramas: the first-situation and main-quest dramas that a page shown, a
    /// dialog opened or a job started or finished triggers, the hint dramas, and the dramas
    /// callers hand it. A drama triggered while another plays, or while IsRetain is set, waits
    /// until PopDirectNewsDramaAsync plays it.
    /// </summary>
    public class DramaManager
    {
        private readonly PageGroupNavigator _navigator;
        private readonly LoginModel _login;
        private readonly QuestModel _quest;
        private readonly MainScene _main;
        private readonly IDebugSettings _debugSettings;
        private int _playingCount;
        private Tuple<GetDramaResult, DramaTrigger> _retained;

        public DramaManager(PageGroupNavigator navigator, LoginModel login, QuestModel quest, JobModel jobs, MainScene main, IDebugSettings debugSettings)
        {
            _navigator = navigator;
            _login = login;
            _quest = quest;
            _main = main;
            _debugSettings = debugSettings;

            navigator.PageLoaded.Subscribe((sender, args) =>
            {
                OnTriggered(new DramaTriggerInScene(null, GetSceneName(args.Page)));
                return Task.CompletedTask;
            });
            jobs.JobStarted.Subscribe(job => OnTriggered(CreateJobTrigger(job, true)));
            jobs.JobFinished.Subscribe(job => OnTriggered(CreateJobTrigger(job, false)));
        }

        public bool IsPlaying { get { return _playingCount > 0; } }

        /// <summary>
        /// While set, triggered dramas wait instead of playing.
        /// </summary>
        public bool IsRetain { get; set; }

        /// <summary>
        /// Whether a hint drama can be played from its start now.
        /// </summary>
        public bool IsHintDramaFound
        {
            get { return GetAvailableDrama(new DramaTriggerOnTapHelp(), CancellationToken.None, true) != null; }
        }

        /// <summary>
        /// Dialogs the group shows trigger the dramas waiting for them to open.
        /// </summary>
        public void Observe(DialogGroup group)
        {
            group.DialogShowing.Subscribe(dialog =>
            {
                if (dialog is DramaDialog || dialog is DramaSlideShowDialog)
                    return;
                OnTriggered(new DramaTriggerDialogOpened(null, dialog.GetType().Name, null, null));
            });
        }

        public GetDramaResult GetAvailableDrama(DramaTrigger trigger, CancellationToken ct, bool isStartPoint)
        {
            if (ct.IsCancellationRequested)
                return null;
            return _quest.GetHintDrama(trigger, isStartPoint, _quest.CreateDramaTriggerConditionProvider());
        }

        public GetDramaResult GetFirstSituationDramaInCurrentScene()
        {
            var trigger = new DramaTriggerInScene(null, GetSceneName(_navigator.CurrentPage));
            return _quest.GetFirstSituationDrama(trigger, _quest.CreateDramaTriggerConditionProvider());
        }

        /// <summary>
        /// Plays the drama found and the ones its NextLabel leads to, marking each read; the last
        /// drama of a first situation marks the first situation read.
        /// </summary>
        public async Task PlayDramaAsync(GetDramaResult session, DramaTrigger trigger, CancellationToken ct)
        {
            while (session != null)
            {
                await PlayDramaAsync(session.Drama, true, ct);
                _quest.SetDramaIsRead(session);
                if (session.FirstSituationMasterId != null && session.Drama.IsLast == true)
                    await _quest.ReadFirstSituationAsync(session.FirstSituationMasterId.Value);
                if (string.IsNullOrEmpty(session.Drama.NextLabel))
                    return;
                session = GetNextDrama(session.PlayTrigger);
            }
        }

        public Task PlayDramaAsync(DataModels.Drama drama, CancellationToken ct)
        {
            return PlayDramaAsync(drama, true, ct);
        }

        public Task PlayDramaAsync(DataModels.Drama drama, bool canSkip, CancellationToken ct)
        {
            return PlayDramaAsync(drama, canSkip, _quest.IsVoicePlayable, ct);
        }

        public async Task PlayDramaAsync(DataModels.Drama drama, bool canSkip, bool isVoiceEnabled, CancellationToken ct)
        {
            if (drama == null || (_debugSettings != null && _debugSettings.IsDramaDisabled))
                return;

            _playingCount++;
            try
            {
                var model = _main.DialogModelFactory.CreateDrama(drama.Librettos, canSkip, isVoiceEnabled);
                model.ToLogPageCommand = new DramaDialogModel.LogPageCommand(logs => _main.GetCurrentPageDialogGroup().ShowDialogAsync(_main.DialogModelFactory.CreateDramaLog(logs)).FireAndForget());
                await _main.GetCurrentPageDialogGroup().ShowModalDialogAsync(model, ct);
            }
            finally
            {
                _playingCount--;
            }
        }

        /// <summary>
        /// Plays the drama that waits, if any; true when one played.
        /// </summary>
        public async Task<bool> PopDirectNewsDramaAsync(CancellationToken ct = default(CancellationToken))
        {
            var retained = _retained;
            if (retained == null)
                return false;
            _retained = null;
            await PlayDramaAsync(retained.Item1, retained.Item2, ct);
            return true;
        }

        private void OnTriggered(DramaTrigger trigger)
        {
            if (!_login.IsLoggedIn)
                return;

            var conditions = _quest.CreateDramaTriggerConditionProvider();
            var session = _quest.GetFirstSituationDrama(trigger, conditions)
                ?? _quest.GetMainQuestDrama(trigger, false, conditions);
            if (session == null)
                return;

            if (IsPlaying || IsRetain)
            {
                _retained = Tuple.Create(session, trigger);
                return;
            }
            PlayDramaAsync(session, trigger, CancellationToken.None).FireAndForget();
        }

        /// <summary>
        /// The drama a played one's NextLabel names, in the same kind of drama, whatever its trigger.
        /// </summary>
        private GetDramaResult GetNextDrama(QuestModel.PlayTriggerType playTrigger)
        {
            var conditions = _quest.CreateDramaTriggerConditionProvider();
            switch (playTrigger)
            {
                case QuestModel.PlayTriggerType.Hint:
                    return _quest.GetHintDrama(null, false, conditions);
                case QuestModel.PlayTriggerType.MainQuest:
                    return _quest.GetMainQuestDrama(null, false, conditions);
                default:
                    return _quest.GetFirstSituationDrama(null, conditions);
            }
        }

        private static string GetSceneName(object page)
        {
            return page == null ? null : page.GetType().Name;
        }

        /// <summary>
        /// Value and MarchType are filled as the job conditions fill them: the building of a
        /// building job, the parameter of a boost and the march type of a march.
        /// </summary>
        private static DramaTrigger CreateJobTrigger(DataModels.Job job, bool started)
        {
            int? value = null;
            MarchType? marchType = null;
            switch (job.Discriminator)
            {
                case JobType.Building:
                    value = ((JobBuilding)job).BuildingMasterId;
                    break;
                case JobType.March:
                    marchType = ((JobMarch)job).MarchType;
                    break;
                case JobType.Boost:
                    value = (int)((JobBoost)job).Code.ParameterCode.Value;
                    break;
            }
            if (started)
                return new DramaTriggerJobStarted(null, (int)job.Discriminator, marchType, value);
            return new DramaTriggerJobFinished(null, (int)job.Discriminator, marchType, value);
        }

        /// <summary>
        /// Shows the model's dialog on the current page, modal, until it closes or the stop watch's
        /// token ends; the dialog is the one that shows the model, which the name names.
        /// </summary>
        public Task ShowDialog(string name, object model, StopWatch stopWatch)
        {
            return _main.GetCurrentPageDialogGroup().ShowModalDialogAsync(model, stopWatch.Token);
        }

        public Task<Pages.Valiant.ValiantUnlockInfoDialogModel.DialogResult> ShowDialog(string name, Pages.Valiant.ValiantUnlockInfoDialogModel model, StopWatch stopWatch)
        {
            return _main.GetCurrentPageDialogGroup().ShowModalResultDialogAsync<Pages.Valiant.ValiantUnlockInfoDialogModel.DialogResult>(model, stopWatch.Token);
        }

        /// <summary>
        /// A scene within a page (a tab) was entered: the dramas waiting for it play, as for a page.
        /// </summary>
        public void ChangeScene(string sceneName)
        {
            OnTriggered(new DramaTriggerInScene(null, sceneName));
        }

        /// <summary>
        /// The game plays its dramas; it never previews them.
        /// </summary>
        public RuntimeState State { get { return RuntimeState.PLAY; } }

        /// <summary>
        /// Plays the drama of the scene now, the first situation's or else the main quest's; none
        /// found plays nothing.
        /// </summary>
        public Task ShowDramaScene(string sceneName)
        {
            var trigger = new DramaTriggerInScene(null, sceneName);
            var conditions = _quest.CreateDramaTriggerConditionProvider();
            var session = _quest.GetFirstSituationDrama(trigger, conditions) ?? _quest.GetMainQuestDrama(trigger, false, conditions);
            return PlayDramaAsync(session, trigger, CancellationToken.None);
        }

        private DramaPage? _stagePage;
        private readonly Dictionary<string, string[]> _poses = new Dictionary<string, string[]>();
        private string _additiveCamera;

        /// <summary>
        /// The manager the running scene built (in MainScene's data bag); null before it is built.
        /// </summary>
        public static DramaManager GetInstance()
        {
            var main = MainScene.Current;
            return main == null ? null : main.GetDataBagValue<DramaManager>();
        }

        /// <summary>
        /// The manager with the drama stage of the page set up; a stage left by another page is
        /// cleared first.
        /// </summary>
        public static DramaManager GetOrCreateInstance(DramaPage page)
        {
            var manager = GetInstance();
            if (manager._stagePage != page)
            {
                manager.Clear();
                manager._stagePage = page;
            }
            return manager;
        }

        /// <summary>
        /// The character takes the pose on the stage, looking at the target with the facial
        /// expression; the engine stand-in draws nothing.
        /// </summary>
        public Task SetPoseAsync(string character, string poseName, string lookTarget, string facialKey)
        {
            _poses[character] = new[] { poseName, lookTarget, facialKey };
            return Task.CompletedTask;
        }

        /// <summary>
        /// The camera added over the stage's own, null for none.
        /// </summary>
        public Task SetCameraAsync(string additiveCamera)
        {
            _additiveCamera = additiveCamera;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Takes the stage down: poses and camera go, and no page holds it.
        /// </summary>
        public void Clear()
        {
            _poses.Clear();
            _additiveCamera = null;
            _stagePage = null;
        }

        private readonly System.Collections.Generic.Dictionary<DataModels.Drama, DramaType> _advances = new System.Collections.Generic.Dictionary<DataModels.Drama, DramaType>();

        /// <summary>
        /// Registers a drama that a page creates and plays itself (CreateDrama), with the kind it
        /// plays as.
        /// </summary>
        public void RegisterAdvance(DataModels.Drama drama, DramaType type)
        {
            _advances[drama] = type;
        }

        /// <summary>
        /// The drama registered in advance, for the owner to play; null when it was not
        /// registered, the owner's page has been left or dramas are disabled.
        /// </summary>
        public DataModels.Drama CreateDrama(WelneLio.UI.Controls.IComposite owner, DataModels.Drama drama)
        {
            if (!_advances.ContainsKey(drama) || Belsavio.Controls.CompositeExtensions.GetNavigationToken(owner).IsCancellationRequested
                || (_debugSettings != null && _debugSettings.IsDramaDisabled))
                return null;
            return drama;
        }
    }
}
