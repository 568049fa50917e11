/*
 * Backs the alliance pages as their group model. It holds the game model and hands itself to every
 * page and dialog model it builds, and it forwards most alliance actions to the game's
 * AllianceModel. It keeps two caches: the alliance member list, sorted by rank and then power, and
 * the alliance detail request task. InitializeGroupAsync subscribes to player changes and reloads
 * the member list when the player's rank or assignment changes. TerminateGroupAsync drops that
 * subscription and the cached detail task. Promotion, assignment and leader changes reload the
 * member list after the server call; a kick only removes that one member locally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.Field;
using Belsavio.Pages.MemorialTitle;
using Belsavio.Pages.Rankings;
using Belsavio.Pages.Reports;
using TaskNavigation.GroupNavigation;
using UnityEngine;
// ReSharper disable RedundantNameQualifier

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// Holds per-group state shared by the page models: the member cache, the detail task cache,
    /// the creation info and the selected field boss, all of which live only as long as this
    /// instance.
    /// </summary>
    public class AllianceGroupModel : IGroupModel
    {
        #region Private Fields

        private readonly GameModel _game;
        /// <summary>
        /// Subscription created in InitializeGroupAsync and disposed in TerminateGroupAsync; it
        /// stays null if initialization never ran.
        /// </summary>
        private IDisposable _disposable;
        /// <summary>
        /// Created on first read of AllianceRecommendationModel and reused afterwards.
        /// </summary>
        private AllianceRecommendationModel _allianceRecommendationModel;
        internal readonly int AllianceBoardItemMaxCount = 15;
        internal AllianceBoardItem SelectedAllianceBoardItem;
        internal int AllianceBoardItemCountCache;
        /// <summary>
        /// Member cache with Compare registered as its ordering in the constructor. LoadMembers
        /// replaces its contents wholesale, KickOutAsync removes single entries, and the
        /// player-change subscription clears it.
        /// </summary>
        private DictionaryInventory<UserForAlliance> _memberRepository = new DictionaryInventory<UserForAlliance>(true);
        /// <summary>
        /// Cached detail request, returned as is by GetAllianceDetailAsync until a forced call or
        /// TerminateGroupAsync replaces or clears it.
        /// </summary>
        private Task<GetAllianceDetailResponse> _tAllianceDetail;

        #endregion

        #region Public properties

        /// <summary>
        /// Each read builds a new group model, so callers that need one instance should keep the
        /// result themselves.
        /// </summary>
        public AllianceOperationGroupModel SentRallyAttackGroupModel =>
            new AllianceOperationGroupModel(_game, Belsavio.Pages.AllianceOperation.OperationType.SentRallyAttack);
        public AllianceOperationGroupModel ReceivedRallyAttackGroupModel =>
            new AllianceOperationGroupModel(_game, Belsavio.Pages.AllianceOperation.OperationType.ReceivedRallyAttack);
        public RankingGroupModel RankingGroupModelForAllianceMember =>
            new RankingGroupModel(_game, RankingTarget.Alliance, PeriodType.Weekly);

        /// <summary>
        /// Evaluated on every read against the current sent-rally list.
        /// </summary>
        public bool HasSentRallyAttack =>
            AllianceModel.GetRallyAttacks(true).Items.Any();

        public string LobiUrl =>
            ScriptLocalization.TermDefinition_Common.LobiUrl;

        public IObservable<Badge> BadgeChanged =>
            BadgeModel.BadgeChanged;

        #endregion

        #region Internal properties

        internal AllianceModel AllianceModel =>
            _game.Alliance;

        internal VipRepository VipRepository =>
            _game.Repository.VipRepository;

        internal BadgeModel BadgeModel =>
            _game.Badge;

        public INotifyItemChangedItem<User> Player =>
            AllianceModel.Player;

        internal bool CanJoinAlliance =>
            AllianceModel.CanJoinAlliance;

        public INotifyItemChangedItem<AllianceDetail> MyAllianceDetail =>
            AllianceModel.MyAllianceDetail;

        public AllianceGroupSetting InitializingSetting { get; set; }

        public IEnumerable<AllianceAuthorityMaster> AllianceAuthorityMasters =>
            AllianceModel.UniversalAllianceMaster.AuthorityMasters;

        /// <summary>
        /// The null-coalescing assignment builds the model once, on first access, from the current
        /// AllianceModel.
        /// </summary>
        public AllianceRecommendationModel AllianceRecommendationModel =>
            _allianceRecommendationModel ??
            (_allianceRecommendationModel = new AllianceRecommendationModel(AllianceModel));

        public IObservable<bool> Left => AllianceModel.AllianceLeft;

        public bool IsAllianceGiftQuantityHigh => _game.Option.IsAllianceGiftQuantityHigh;

        internal FieldDetailFieldBoss CurrentBoss { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Registers Compare under key 0 so the member cache keeps its items in rank and power
        /// order from the start.
        /// </summary>
        public AllianceGroupModel(GameModel game, AllianceGroupSetting setting)
        {
            _game = game;
            InitializingSetting = setting;
            _memberRepository.AddComparable(0, Compare);
        }

        /// <summary>
        /// Reuses only the game model; the setting resets to the player's own alliance profile, and
        /// the member cache, detail task and creation info start out empty.
        /// </summary>
        public AllianceGroupModel(AllianceGroupModel oldGroupModel) : this(oldGroupModel._game, AllianceGroupSetting.ToMyAllianceProfile())
        {
        }

        public AlliancePageModel GetAlliance()
        {
            return new AlliancePageModel(this);
        }

        public AllianceCreationPageModel GetAllianceCreation()
        {
            return new AllianceCreationPageModel(this);
        }

        public AllianceRecommendationPageModel GetAllianceRecommendation()
        {
            return new AllianceRecommendationPageModel(this);
        }

        public AllianceReinforcementPageModel GetAllianceReinforcement()
        {
            return new AllianceReinforcementPageModel(this);
        }

        public AllianceProfilePageModel GetAllianceProfile()
        {
            return new AllianceProfilePageModel(this);
        }

        public AllianceGiftPageModel GetAllianceGift()
        {
            return new AllianceGiftPageModel(this);
        }

        public AllianceFieldBossHelpRequestPageModel GetAllianceFieldBossHelpRequest()
        {
            return new AllianceFieldBossHelpRequestPageModel(this);
        }

        public AllianceRecruitmentPageModel GetAllianceRecruitment()
        {
            return new AllianceRecruitmentPageModel(this);
        }

        public AllianceProfileEditingPageModel GetAllianceProfileEditing()
        {
            return new AllianceProfileEditingPageModel(this);
        }

        public AllianceSymbolSelectionPageModel GetAllianceSymbolSelection()
        {
            return new AllianceSymbolSelectionPageModel(this);
        }

        public AllianceAuthorityTablePageModel GetAllianceAuthorityTable()
        {
            return new AllianceAuthorityTablePageModel(this);
        }

        public AllianceBoardPageModel GetAllianceBoard()
        {
            return new AllianceBoardPageModel(this);
        }

        public AllianceBoardCreationPageModel GetAllianceBoardCreation()
        {
            return new AllianceBoardCreationPageModel(this);
        }

        public AllianceMissionPageModel GetAllianceMission()
        {
            return new AllianceMissionPageModel(this);
        }

        public FieldBossDialogModel CreateFieldBossDialogModel(IFieldBossUpdater updater)
        {
            var worldId = _game.Repository.World.Item;
            // The World item supplies both the id and the watching flag; CurrentBoss is passed as
            // it stands and is null unless something set it beforehand.
            return new FieldBossDialogModel(_game, worldId.Id, worldId.IsWatching, CurrentBoss, updater);
        }

        public Task<FieldBossUpdater> CreateFieldBossUpdaterAsync(CancellationToken ct)
        {
            return _game.Field.CreateFieldBossUpdaterAsync(_game.Repository.World.Item.Id, ct);
        }

        public void TrySetRecommendFieldBoss(JobMarch job)
        {
            _game.Field.FieldBossRecommendaterSetting.TrySetRecommendFieldBoss(job);
        }

        public FieldGroupModel CreateFieldGroupModel(JobMarch job)
        {
            // During the single-player tutorial the field only watches the march origin; otherwise
            // it tracks the job by its id from that origin.
            return _game.Quest.RecommendationQuest.IsSinglePlayerTutorial()
                ? new FieldGroupModel(_game, FieldGroupSetting.Watch(job.Origin.AsVector(), false))
                : new FieldGroupModel(_game, FieldGroupSetting.TrackJob(job.Origin.AsVector(), job.Id));
        }

        public MemorialTitleGroupModel CreateMemorialTitleGroupModel(AllianceDetail detail)
        {
            return new MemorialTitleGroupModel(_game, detail, true);
        }

        public INotifyItemChangedInventory<UserForAlliance> MemberRepository => _memberRepository;

        /// <summary>
        /// Skips the request only when the cache is non-empty, the call is not forced, and the
        /// first cached member belongs to the requested alliance. For example, with members of
        /// alliance 7 cached, LoadMembers(7) returns at once, while LoadMembers(9) or
        /// LoadMembers(7, true) fetches again. Only the first member is checked, on the basis that
        /// the cache holds one alliance at a time.
        /// </summary>
        public Task LoadMembers(int allianceId, bool isForce = false)
        {
            if (MemberRepository.Items.Any() && !isForce &&
                MemberRepository.Items.First().User.AllianceSummary.Id == allianceId)
            {
                return Task.CompletedTask;
            }

            // The cache is reset inside OnSuccess, so the old contents stay in place until the
            // fetch completes.
            return AllianceModel.GetAllianceMembersAsync(allianceId)
                .OnSuccess(x => _memberRepository.Reset(x));
        }

        /// <summary>
        /// Orders members by descending rank, then by descending power. For x with rank 3 and y
        /// with rank 1, 1.CompareTo(3) gives -1, so x comes first. At equal rank, a member with
        /// power 500 comes before one with power 200, and equal rank and power gives 0.
        /// </summary>
        private static int Compare(UserForAlliance x, UserForAlliance y)
        {
            var rankResult = y.User.AllianceMembership.Rank.CompareTo(x.User.AllianceMembership.Rank);
            if (rankResult != 0)
            {
                return rankResult;
            }

            return y.PowerValue.CompareTo(x.PowerValue);
        }

        /// <summary>
        /// Returns the first cached member holding that assignment, or null when none does or the
        /// cache is empty, so the members must be loaded first.
        /// </summary>
        public UserForAlliance GetUserWithAssignment(AllianceAssignmentType type)
        {
            return MemberRepository.Items.FirstOrDefault(x => x.User.AllianceMembership.Type == type);
        }

        internal AllianceMemberDialogModel CreateAllianceMemberDialogModel(AllianceDetail detail, AllianceMemberContentModel.MenuDisplayMode mode)
        {
            // isOwn is false when the player has no alliance, because MyAllianceDetail.Item is
            // null then.
            var isOwn = MyAllianceDetail.Item != null && MyAllianceDetail.Item.Id == detail.Id;
            return new AllianceMemberDialogModel(this, isOwn, mode);
        }

        public ReportGroupModel CreateReportGroupModelToMailCreation()
        {
            // Needs MyAllianceDetail.Item to be set, meaning the player is in an alliance.
            var user = _game.Report.GetAnyUser(MyAllianceDetail.Item.Outline, MyAllianceDetail.Item.WorldId);
            return new ReportGroupModel(_game, user);
        }

        /// <summary>
        /// Falls back to the localized "any language" label when no language master matches the
        /// code, including a null code.
        /// </summary>
        public string GetLanguageLabel(string languageCode)
        {
            var lang =
                AllianceModel.LanguageMasters.FirstOrDefault(x => x.LanguageCode == languageCode);
            if (lang != null)
            {
                return lang.Name;
            }

            return ScriptLocalization.TermDefinition_AllianceLanguageSelectionDialog.AnyLanguage;
        }

        #endregion

        #region Alliance

        public Task LeaveAllianceAsync(int allianceId)
        {
            return AllianceModel.LeaveAllianceAsync(allianceId);
        }

        public Task<AllianceDetail> RequestJoinAllianceAsync(int allianceId)
        {
            return AllianceModel.RequestJoinAllianceAsync(allianceId);
        }

        public Task<GetAllianceDetailResponse> GetAllianceDetailAsync(bool force)
        {
            // The first call, or any forced call, starts a new request. Every other call gets the
            // stored task back in whatever state it is in, completed or not.
            if (_tAllianceDetail == null || force)
            {
                // An explicit world in the setting wins; otherwise the player's present world is
                // used.
                var worldId = InitializingSetting.WorldId ?? Player.Item.PresentWorldId;
                _tAllianceDetail = AllianceModel.GetAllianceDetailAsync(worldId, InitializingSetting.AllianceId);
            }

            return _tAllianceDetail;
        }

        public Task CreateAllianceAsync()
        {
            // Reads CreationInfo, so CreateCreationInfoAsync must have completed first, or
            // CreationInfo is still null.
            return
                AllianceModel.CreateAllianceAsync(CreationInfo.AllianceName, CreationInfo.AllianceTag,
                    CreationInfo.Description, CreationInfo.IconId,
                    CreationInfo.LanguageCode, CreationInfo.IsChecked);
        }

        public Task<IEnumerable<UserForAlliance>> GetApplicantsAsync()
        {
            return AllianceModel.GetApplicantsAsync();
        }

        public Task ApproveApplicants(int userId, bool accept)
        {
            return AllianceModel.ApproveApplicantsAsync(new AllianceAdministrationApproveApplicants(userId, accept));
        }

        public Task<IEnumerable<Achievement>> GetAchievementsAsync(int worldId, int allianceId)
        {
            return AllianceModel.GetAchievementsAsync(worldId, allianceId);
        }

        public Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync()
        {
            return AllianceModel.GetAllianceAchievementsForAlliancePageAsync();
        }

        public Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(int? worldId, int? allianceId)
        {
            return AllianceModel.GetAllianceAchievementsForAllianceProfilePageAsync(worldId, allianceId);
        }

        public Task AddAllianceBoardItemAsync(string subject, string body, bool isImportant)
        {
            return AllianceModel.AddAllianceBoardItemAsync(subject, body, isImportant);
        }

        public Task UpdateAllianceBoardItemAsync(int id, string subject, string body, bool isImportant)
        {
            return AllianceModel.UpdateAllianceBoardItemAsync(id, subject, body, isImportant);
        }

        public Task RemoveAllianceBoardItemAsync(int id)
        {
            return AllianceModel.RemoveAllianceBoardItemAsync(id);
        }

        public Task<IEnumerable<AllianceBoardItem>> GetAllianceBoardItemsAsync()
        {
            return AllianceModel.GetAllianceBoardItemsAsync();
        }

        public Task NotifyAllianceBoardItemAsync(int id)
        {
            return AllianceModel.NotifyAllianceBoardItemAsync(id);
        }

        public Task<IEnumerable<AllianceMission>> GetAllianceMissionsAsync()
        {
            return AllianceModel.GetAllianceMissionsAsync();
        }

        public Task<IEnumerable<AllianceMission>> GetAllianceMissionHistoriesAsync()
        {
            return AllianceModel.GetAllianceMissionHistoriesAsync();
        }

        public Task ReadAllianceMissionResult(int[] ids)
        {
            return AllianceModel.ReadAllianceMissionResultAsync(ids);
        }

        public Task UpdateAllianceNameAsync(string allianceName)
        {
            return AllianceModel.UpdateAllianceNameAsync(allianceName);
        }

        public Task UpdateAllianceTagAsync(string allianceTag)
        {
            return AllianceModel.UpdateAllianceTagAsync(allianceTag);
        }

        public Task UpdateAllianceDescriptionAsync(string description)
        {
            return AllianceModel.UpdateAllianceDescriptionAsync(description);
        }

        public Task UpdateAllianceLanguageAsync(string languageCode)
        {
            return AllianceModel.UpdateAllianceLanguageCodeAsync(languageCode);
        }

        public Task PromoteRankAsync(int userId, int rank)
        {
            // The coroutine runs the promotion and then the forced reload in sequence; the
            // returned task stands for both steps.
            return TaskHelper.StartCoroutine(PromoteRankIterator(userId, rank), null);
        }

        private IEnumerator PromoteRankIterator(int userId, int rank)
        {
            // Yielding the promotion task first makes the reload read the member data after the
            // rank change was sent.
            yield return AllianceModel.PromoteRankAsync(new AllianceAdministrationPromoteRank(userId, rank));
            // Forces the reload because the cache already holds this alliance and would otherwise
            // be skipped.
            yield return LoadMembers(MyAllianceDetail.Item.Id, true);
        }

        public Task UpdateIconAsync(int iconId)
        {
            return AllianceModel.UpdateAllianceIconAsync(iconId);
        }

        public Task AssignAsync(int userId, AllianceAssignmentType? type)
        {
            // Same sequence as PromoteRankAsync: the assignment call first, then a forced member
            // reload of the player's own alliance.
            return TaskHelper.StartCoroutine(AssignIterator(userId, type), null);
        }

        private IEnumerator AssignIterator(int userId, AllianceAssignmentType? type)
        {
            yield return AllianceModel.AssignAsync(new AllianceAdministrationAssign(userId, type));
            yield return LoadMembers(MyAllianceDetail.Item.Id, true);
        }

        public Task SwitchLeaderAsync(int userId)
        {
            // Runs the leader switch and then reloads the members, so both the old and new leader
            // entries are refreshed.
            return TaskHelper.StartCoroutine(SwitchLeaderIterator(userId), null);
        }

        private IEnumerator SwitchLeaderIterator(int userId)
        {
            yield return AllianceModel.SwitchLeaderAsync(new AllianceAdministrationSwitchLeader(userId));
            yield return LoadMembers(MyAllianceDetail.Item.Id, true);
        }

        public Task KickOutAsync(int userId)
        {
            // Removes the kicked member from the cache by id after the call succeeds, so no reload
            // is needed.
            return AllianceModel.KickOutAsync(new AllianceAdministrationKickOut(userId))
                .OnSuccess(() => _memberRepository.Remove(userId.ToIdentity()));
        }

        public Task UpdateRequiresApprovalAsync(bool requiresApproval)
        {
            return AllianceModel.UpdateRequiresApprovalAsync(requiresApproval);
        }

        public Task UpdateRecommendationAsync(bool isRecommended)
        {
            return AllianceModel.UpdateRecommendationAsync(isRecommended);
        }

        public Task UpdateRecruitmentCommentAsync(string newComment)
        {
            return AllianceModel.UpdateRecruitmentCommentAsync(newComment);
        }

        public Task DissolveAsync()
        {
            return AllianceModel.DissolveAsync(new AllianceAdministrationDissolve());
        }

        /// <summary>
        /// Reads the authority of the cached player item, so it reflects the last known membership
        /// state.
        /// </summary>
        public bool CanEditProfile()
        {
            return Player.Item.AllianceAuthorityType.CanEditProfile();
        }

        public bool CanOperateAllianceBoard()
        {
            return Player.Item.AllianceAuthorityType.CanOperateAllianceBoard();
        }

        public bool IsOwnAlliance(AllianceOutline outline)
        {
            return AllianceModel.IsOwnAlliance(outline);
        }

        public LeaveAllianceValidationResultType ValidateAllianceLeaving()
        {
            return AllianceModel.ValidateAllianceLeaving();
        }

        #endregion

        #region Alliance Creation

        public AllianceCreationInfo CreationInfo { get; private set; }

        /// <summary>
        /// Fetches the available icons only once; later calls return at once while CreationInfo
        /// exists.
        /// </summary>
        internal Task CreateCreationInfoAsync()
        {
            if (CreationInfo != null)
            {
                return Task.CompletedTask;
            }

            return AllianceModel.GetAvailableAllianceIconsAsync()
                .OnSuccess(r => CreationInfo = new AllianceCreationInfo(r));
        }

        /// <summary>
        /// Resets an existing creation info in place and does nothing when none was created.
        /// </summary>
        public void InitializeCreationInfo()
        {
            if (CreationInfo != null)
            {
                CreationInfo.Initialize();
            }
        }

        #endregion

        #region IGroupModel

        Task IGroupModel.InitializeGroupAsync()
        {
            // Wraps Player.Changed so each subscription keeps its own previous-player snapshot and
            // emits an alliance id only when a reload is warranted.
            _disposable = Observable.Create<int>(e =>
            {
                // Snapshot taken at subscription time; it serves as the "old" player for the first
                // change.
                var playerCache = Player.Item;
                return Player.Changed.Subscribe(_ =>
                {
                    var oldPlayer = playerCache;
                    var newPlayer = Player.Item;
                    // The cache is updated before any early return, so each comparison is always
                    // against the immediately preceding player.
                    playerCache = newPlayer;
                    // With no members cached there is nothing stale to refresh.
                    if (!_memberRepository.Items.Any())
                    {
                        return;
                    }

                    // Joining or leaving an alliance is not handled here; both the old and new
                    // player must be in one.
                    if (oldPlayer.Alliance == null || newPlayer.Alliance == null)
                    {
                        return;
                    }

                    // Emits only when rank or assignment type changed; other player updates are
                    // ignored.
                    if (newPlayer.AllianceMembership.Rank == oldPlayer.AllianceMembership.Rank &&
                        newPlayer.AllianceMembership.Type == oldPlayer.AllianceMembership.Type)
                    {
                        return;
                    }

                    e.OnNext(newPlayer.Alliance.Id);
                });
            }).Subscribe(allianceId =>
            {
                // Clears the cache and then forces a reload of the new alliance id.
                _memberRepository.Clear();
                LoadMembers(allianceId, true);
            });

            return Task.CompletedTask;
        }

        Task IGroupModel.TerminateGroupAsync()
        {
            // Null-conditional because termination may come without a prior initialization;
            // clearing the detail task makes the next GetAllianceDetailAsync fetch again.
            _disposable?.Dispose();
            _tAllianceDetail = null;

            return Task.CompletedTask;
        }

        #endregion

        public AllianceApplicantDialogModel CreateAllianceApplicantDialogModel(int restCount)
        {
            return new AllianceApplicantDialogModel(restCount, this);
        }

        /// <summary>
        /// Loads the member list as LoadMembers does and hands the loaded members to the callback.
        /// </summary>
        public IEnumerator LoadAllianceMembersIterator(int allianceId, bool isForce, Action<IEnumerable<UserForAlliance>> callback)
        {
            // Yields the load task so the callback runs only after the load completes. The
            // callback receives the repository's Items, which are the cached members when the load
            // was skipped.
            var t = LoadMembers(allianceId, isForce);
            yield return t;
            callback(MemberRepository.Items);
        }
    }
}
