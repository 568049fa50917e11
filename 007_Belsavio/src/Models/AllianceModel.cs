/*
 * Wraps the alliance API for the current player and keeps one cached copy of the player's own
 * alliance detail in step with server responses. Every administrative action is built as a single
 * administration object and sent through AdministerAsync, which then adds, updates or removes the
 * cached detail depending on what was cached before and what the server returned. Several update
 * methods compare against the cached detail first and return a completed task when nothing would
 * change. Two observables turn changes of the player's user record into alliance-left and
 * alliance-membership events. Most remaining members forward to Parent's API, repositories or
 * masters, sometimes unwrapping one field of the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.Inventories;
using Belsavio.Models.Notifications.Requests;
using static GeneratedCommon.Tasks.TaskExtensions;

namespace Belsavio.Models
{
    public class AllianceModel : ChildModelBase
    {
        /// <summary>
        /// Sends the administrations as one array and reconciles the cache from the response:
        /// nothing cached plus a returned detail means Add, both present means Update, and a cached
        /// detail with none returned means Remove. When neither exists the cache is untouched.
        /// Every caller in this class passes a single item wrapped by Singleton.
        /// </summary>
        async Task AdministerAsync(IEnumerable<AllianceAdministration> administrations)
        {
            await Api.AdministerAllianceAsync(administrations.ToArray()).OnSuccess(r =>
            {
                var detail = r.Detail;
                if (MyAllianceDetail is null && detail is not null)
                {
                    _myAllianceDetail.Add(detail);

                    return;
                }

                if (MyAllianceDetail is not null && detail is not null)
                {
                    _myAllianceDetail.Update(detail);

                    return;
                }

                if (MyAllianceDetail is not null && detail is null)
                {
                    // Removes the item currently held, leaving the holder empty so
                    // MyAllianceDetail.Item and AllianceInformation read as null afterwards.
                    _myAllianceDetail.Remove(MyAllianceDetail.Item);
                }
            });
        }

        public Task PromoteRankAsync(AllianceAdministrationPromoteRank ad) =>
            AdministerAsync(ad.Singleton());

        public Task KickOutAsync(AllianceAdministrationKickOut ad) =>
            AdministerAsync(ad.Singleton());

        public Task UpdateAllianceNameAsync(string allianceName)
        {
            // A null name, or one equal to the cached name, returns a completed task with no
            // server call. MyAllianceDetail.Item is read directly, so the player's alliance detail
            // must already be cached before these update methods are called.
            if (allianceName is null || MyAllianceDetail.Item.Name == allianceName)
                return Task.CompletedTask;

            // The rename administration carries name and tag together; this call fills only the
            // name and passes null for the tag, and the tag update below does the reverse.
            var ad = new AllianceAdministrationRename(allianceName, null);
            return AdministerAsync(ad.Singleton());
        }

        public Task UpdateAllianceTagAsync(string allianceTag)
        {
            if (allianceTag is null || MyAllianceDetail.Item.Tag == allianceTag)
                return Task.CompletedTask;

            var ad = new AllianceAdministrationRename(null, allianceTag);
            return AdministerAsync(ad.Singleton());
        }

        public Task UpdateAllianceDescriptionAsync(string description)
        {
            if (description is null || MyAllianceDetail.Item.Description == description)
                return Task.CompletedTask;

            var ad = new AllianceAdministrationEditDescription(description);
            return AdministerAsync(ad.Singleton());
        }

        public Task UpdateAllianceLanguageCodeAsync(string languageCode)
        {
            // There is no null check here, unlike the name, tag and description updates, so a null
            // code is sent unless the cached code is also null.
            if (MyAllianceDetail.Item.Outline.LanguageCode == languageCode)
                return Task.CompletedTask;

            var ad = new AllianceAdministrationChangeLanguageCode(languageCode);
            return AdministerAsync(ad.Singleton());
        }

        /// <summary>
        /// No comparison with the current icon is made, so this always calls the server.
        /// </summary>
        public Task UpdateAllianceIconAsync(int iconId)
        {
            var ad = new AllianceAdministrationUpdateAllianceIcon(iconId);
            return AdministerAsync(ad.Singleton());
        }

        public Task UpdateMemorialTitleAsync(AllianceAdministrationChangeMemorialTitle ad) =>
            AdministerAsync(ad.Singleton());

        public Task UpdateRecruitmentCommentAsync(string newComment)
        {
            var detail = MyAllianceDetail.Item;
            if (detail.Outline.RecruitmentComment == newComment)
                return Task.CompletedTask;

            // The recruit administration carries approval, comment and recommendation together, so
            // the cached approval and recommendation are copied in alongside the new comment.
            var ad = new AllianceAdministrationRecruit(detail.Outline.RequiresApproval, newComment, detail.IsRecommended);
            return AdministerAsync(ad.Singleton());
        }

        public Task UpdateRequiresApprovalAsync(bool requiresApproval)
        {
            var detail = MyAllianceDetail.Item;
            // False is mapped to null before comparing with the nullable cached value. Example:
            // passing false while RequiresApproval is already null gives null == null, so no call
            // is made; passing true while it is null sends true.
            var nextRequiresApproval = requiresApproval ? true : (bool?)null;
            if (detail.Outline.RequiresApproval == nextRequiresApproval)
                return Task.CompletedTask;

            var ad = new AllianceAdministrationRecruit(nextRequiresApproval, null, detail.IsRecommended);
            return AdministerAsync(ad.Singleton());
        }

        public Task UpdateRecommendationAsync(bool isRecommended)
        {
            var detail = MyAllianceDetail.Item;
            // The change check compares the raw bool with the cached IsRecommended, while the
            // value sent maps false to null in the same way as the approval update.
            var nextIsRecommended = isRecommended ? true : (bool?)null;
            if (detail.IsRecommended == isRecommended)
                return Task.CompletedTask;

            var ad = new AllianceAdministrationRecruit(detail.Outline.RequiresApproval, null, nextIsRecommended);
            return AdministerAsync(ad.Singleton());
        }

        public Task ApproveApplicantsAsync(AllianceAdministrationApproveApplicants ad) =>
            AdministerAsync(ad.Singleton());

        public Task InduceAsync(int userId, string message)
        {
            var ad = new AllianceAdministrationInduce(userId, message);
            return AdministerAsync(ad.Singleton());
        }

        public Task AssignAsync(AllianceAdministrationAssign ad) =>
            AdministerAsync(ad.Singleton());

        public Task SwitchLeaderAsync(AllianceAdministrationSwitchLeader ad) =>
            AdministerAsync(ad.Singleton());

        public Task DissolveAsync(AllianceAdministrationDissolve ad) =>
            AdministerAsync(ad.Singleton());

        /// <summary>
        /// These pass-through properties read from Parent on every access, so they follow whatever
        /// Parent holds at that moment rather than a copy taken at construction.
        /// </summary>
        UserRepository User => Parent.Repository.UserRepository;

        MasterRepository Masters => Parent.Masters;

        IAllianceApi Api => Parent.Api;

        IRankingApi RankingApi => Parent.Api;

        JobModel Jobs => Parent.Jobs;

        public SyncTime SyncTime => Parent.Repository.Time;

        public ValiantRepository ValiantRepository => Parent.Repository.ValiantRepository;

        BuildingRepository BuildingRepository => Parent.Repository.BuildingRepository;

        /// <summary>
        /// Reads the current item of the city position holder on each call.
        /// </summary>
        public Position CityPosition => Parent.Repository.CityPosition.Item;

        public SmallMasterOperation SmallMasterOperation => Masters.Operation;

        INotifyItemChangedInventory<Badge> Badges => Parent.Repository.Badges;

        public UniversalAllianceMaster UniversalAllianceMaster => Masters.CurrentUniversalAllianceMaster;

        public SmallMasterAllianceMissionSettings SmallMasterAllianceMissionSettings => Masters.SmallMasterAllianceMissionSettings;

        public User GetPlayer() => Player.Item;

        public INotifyItemChangedItem<User> Player => User.User;

        /// <summary>
        /// Each subscription captures the player's alliance state at subscribe time and emits once
        /// every time the player goes from having an alliance to having none; the value emitted is
        /// whether the player was the leader just before leaving. Example: a leader who leaves
        /// produces true, an ordinary member produces false.
        /// </summary>
        public IObservable<bool> AllianceLeft =>
            Observable.Create<bool>(e =>
            {
                var hasAlliance = Player.Item.HasAlliance;
                var isLeader = hasAlliance ? Player.Item.IsAllianceLeader : false;
                var d = Player.ItemChanged().Where(x => x is not null)
                    .Subscribe(x =>
                    {
                        // The check runs before the tracked state is updated, so the leader flag
                        // reported is the one held before this change.
                        if (x.HasAlliance == false && hasAlliance == true)
                            e.OnNext(isLeader);
                        hasAlliance = x.HasAlliance;
                        // A player without an alliance is recorded as not the leader, so a later
                        // leave is reported with the role from the most recent change.
                        isLeader = hasAlliance ? x.IsAllianceLeader : false;
                    });
                return d;
            });

        /// <summary>
        /// Emits the new HasAlliance value only when it differs from the last value this
        /// subscription saw; a null player at subscribe time counts as having no alliance, and null
        /// updates are filtered out.
        /// </summary>
        public IObservable<bool> HasAllianceChanged =>
            Observable.Create<bool>(e =>
            {
                // This is a per-subscriber local, so each subscription tracks its own last value.
                var hasAlliance = Player.Item?.HasAlliance ?? false;
                var d = Player.ItemChanged().Where(x => x is not null)
                    .Subscribe(x =>
                    {
                        if (hasAlliance != x.HasAlliance)
                        {
                            hasAlliance = x.HasAlliance;
                            e.OnNext(x.HasAlliance);
                        }
                    });
                return d;
            });

        /// <summary>
        /// Returns a holder for the first badge matching the type, as selected by the inventory's
        /// GetItemHolder.
        /// </summary>
        public INotifyItemChangedItem<Badge> GetBadgeHolder(BadgeType type) =>
            Badges.GetItemHolder(x => x.Type == type);

        /// <summary>
        /// The single store of the player's own alliance detail. It is written by AdministerAsync,
        /// GetAllianceDetailAsync, CreateAllianceAsync, LeaveAllianceAsync and
        /// RequestJoinAllianceAsync, and exposed read-only through MyAllianceDetail and
        /// AllianceInformation.
        /// </summary>
        readonly ItemHolder<AllianceDetail> _myAllianceDetail = new ItemHolder<AllianceDetail>(true);

        public INotifyItemChangedItem<AllianceDetail> MyAllianceDetail => _myAllianceDetail;

        /// <summary>
        /// Joining requires both no alliance reference on the player and an active login.
        /// </summary>
        public bool CanJoinAlliance => GetPlayer().Alliance is null && Parent.Login.IsLoggedIn;

        /// <summary>
        /// Only true when the player has an alliance whose Id equals the outline's Id.
        /// </summary>
        public bool IsOwnAlliance(AllianceOutline outline) => GetPlayer().HasAlliance && outline.Id == GetPlayer().Alliance.Id;

        public INotifyItemChangedItem<ParameterIndexedValue> LoyaltyPointHolder =>
            Parent.Repository.Points.LoyaltyPointHolder();

        /// <summary>
        /// Creation needs no current alliance and a stronghold grade at least the master's
        /// threshold. Example: threshold 5 and grade 5 allows creation, grade 4 does not.
        /// </summary>
        public bool CanCreateAlliance =>
            !GetPlayer().HasAlliance
                && BuildingRepository.Stronghold.Grade >= StrongholdGradeForAllianceCreation;

        public int StrongholdGradeForAllianceCreation =>
            Masters.CurrentUniversalAllianceMaster.StrongholdGradeForCreation;

        public IEnumerable<LanguageMaster> LanguageMasters => Masters.Languages;

        /// <summary>
        /// The world id is converted for the API before the request. When the returned alliance is
        /// the player's own, the cache is reset with it, so viewing one's own alliance refreshes
        /// the cached detail; viewing any other alliance leaves the cache alone. The response is
        /// passed back unchanged.
        /// </summary>
        public Task<GetAllianceDetailResponse> GetAllianceDetailAsync(int worldId, int? allianceId)
        {
            var user = GetPlayer();
            var apiWorldId = user.ConvertWorldIdForApi(worldId);
            return Api.GetAllianceDetailAsync(apiWorldId, allianceId).OnSuccess(r =>
            {
                if (user.Alliance is not null && user.AllianceSummary.Id == r.Detail.Id)
                    _myAllianceDetail.Reset(r.Detail);

                return r;
            });
        }

        /// <summary>
        /// The detail returned for the new alliance becomes the cached one.
        /// </summary>
        public Task CreateAllianceAsync(string name, string tag, string description, int iconId, string languageCode, bool? requiresApproval) =>
            Api.CreateAllianceAsync(name, tag, description, iconId, languageCode, requiresApproval).OnSuccess(r =>
                _myAllianceDetail.Add(r.AllianceDetail));

        /// <summary>
        /// After the leave call the cached detail is removed, so MyAllianceDetail reads as empty.
        /// </summary>
        public Task LeaveAllianceAsync(int allianceId) =>
            Api.LeaveAllianceAsync(allianceId).OnSuccess(_ =>
                _myAllianceDetail.Remove(MyAllianceDetail.Item));

        public Task<IEnumerable<UserForAlliance>> GetApplicantsAsync() =>
            Api.GetApplicantsAsync().OnSuccess(r => r.Applicants.AsEnumerable());

        /// <summary>
        /// When the response has no detail, the cache is left as it was and null is returned to the
        /// caller.
        /// </summary>
        public Task<AllianceDetail> RequestJoinAllianceAsync(int allianceId) =>
            Api.RequestJoinAllianceAsync(allianceId).OnSuccess(r =>
            {
                if (r.Detail is not null)
                {
                    _myAllianceDetail.Add(r.Detail);
                }
                return r.Detail;
            });

        public Task CancelAllianceJoinRequestAsync(int allianceId) =>
            Api.CancelAllianceJoinRequestAsync(allianceId);

        public Task<IEnumerable<AllianceOutline>> GetAllianceJoinRequestAsync() =>
            Api.GetAllianceJoinRequestAsync().OnSuccess(t => t.Outlines.AsEnumerable());

        public Task<IEnumerable<Icon>> GetAvailableAllianceIconsAsync() =>
            Api.GetAvailableAllianceIconsAsync().OnSuccess(r => r.Icons.AsEnumerable());

        public async Task<ReceiveAllianceHelpResponse> ReceiveAllianceHelpAsync(CancellationToken ct)
        {
            // The cancellation check comes after the await, so a token cancelled while the request
            // ran throws here and skips the notification even though the server call finished.
            var response = await Api.ReceiveAllianceHelpAsync(ct);
            ct.ThrowIfCancellationRequested();

            Notification.Enqueue(new NotificationReceiveAllianceHelp());

            return response;
        }

        public Task<GetAllianceHelpRequestsResponse> GetAllianceHelpRequestsAsync(CancellationToken ct) =>
            Api.GetAllianceHelpRequestsAsync(ct);

        public Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync() =>
            Api.GetRecommendedAllianceAsync();

        public Task<SearchAllianceResponse> SearchAllianceAsync(string word) =>
            Api.SearchAllianceAsync(new SearchAllianceRequest(word));

        public Task<AllianceGiftCollection> GetAllianceGiftsAsync() =>
            Api.GetAllianceGiftsAsync().OnSuccess(r => r.Collection);

        public Task<AllianceGiftCollection> OpenAllianceGiftsAsync(int[] giftIds) =>
            Api.OpenAllianceGiftsAsync(giftIds).OnSuccess(r => r.Collection);

        public async Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(CancellationToken ct)
        {
            // As with receiving help, a token cancelled during the request causes a throw and the
            // response is discarded.
            var response = await Api.OpenAllAllianceGiftsAsync(ct);
            ct.ThrowIfCancellationRequested();

            return response;
        }

        /// <summary>
        /// Keeps only entries whose IsValid is true; the filter is lazy and runs when the result is
        /// enumerated.
        /// </summary>
        public Task<IEnumerable<FieldBossHelp>> GetFieldBossHelpRequestsAsync(CancellationToken ct = default) =>
            Api.GetFieldBossHelpRequestsAsync(ct)
                .OnSuccess(r => r.FieldBosses.Where(x => x.IsValid));

        public Task<IEnumerable<Achievement>> GetAchievementsAsync(int worldId, int allianceId)
        {
            var user = GetPlayer();
            var apiWorldId = user.ConvertWorldIdForApi(worldId);
            return RankingApi.GetAllianceAchievementsAsync(apiWorldId, allianceId)
                .OnSuccess(r => r.Achievements.EmptyIfNull());
        }

        public Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync() =>
            Api.GetAllianceAchievementsForAlliancePageAsync();

        public Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(int? worldId, int? allianceId) =>
            Api.GetAllianceAchievementsForAllianceProfilePageAsync(worldId, allianceId);

        public Task<IEnumerable<MemorialTitleDetail>> GetMemorialTitlesAsync(int worldId, int? allianceId)
        {
            var apiWorldId = GetPlayer().ConvertWorldIdForApi(worldId);
            return Api.GetAllianceMemorialTitlesAsync(apiWorldId, allianceId)
                .OnSuccess(r => r.MemorialTitles.EmptyIfNull());
        }

        /// <summary>
        /// Narrows the job inventory to allied reinforcement marches. The cast to JobMarch is
        /// reached only for jobs whose discriminator is March, because the conditions short-circuit
        /// from left to right.
        /// </summary>
        public INotifyItemChangedInventory<Job> GetReinforcementForPlayerJobs() =>
            Jobs.Repository.Jobs.Where(job =>
                job.Discriminator == JobType.March &&
                ((JobMarch)job).MarchType == MarchType.Reinforcement &&
                job.Relationship == UserRelationship.Allied
            );

        public Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(int userId, CancellationToken ct) =>
            Api.GetReinforcementInfoAsync(userId, ct);

        public Task<GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(CancellationToken ct) =>
            Api.GetCrystalCastleReinforcementInfoAsync(ct);

        public Task<IEnumerable<UserForAlliance>> GetAllianceMembersAsync(int allianceId) =>
            Api.GetAllianceMembersAsync(allianceId).OnSuccess(r => r.Members.AsEnumerable());

        public Task<IEnumerable<WorldAbilityMaster>> GetWishesAsync() =>
            Api.GetWishesAsync().OnSuccess(r =>
            {
                // Each master id is resolved through Masters.GetWorldAbility lazily, when the
                // result is enumerated.
                return r.WorldAbilityMasterIds.Select(id => Masters.GetWorldAbility(id));
            });

        public Task DecideWishAsync(WorldAbilityMaster master) =>
            Api.DecideWishAsync(master.Id);

        /// <summary>
        /// Overload that forwards with CancellationToken.None.
        /// </summary>
        public Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(int? worldId) =>
            GetEffectiveTitleHoldersAsync(worldId, CancellationToken.None);

        public Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(int? worldId, CancellationToken ct) =>
            Api.GetEffectiveTitleHoldersAsync(worldId, ct);

        /// <summary>
        /// Overload that forwards with CancellationToken.None.
        /// </summary>
        public Task GiveEffectiveTitleAsync(int userId, int effectiveTitleMasterId) =>
            GiveEffectiveTitleAsync(userId, effectiveTitleMasterId, CancellationToken.None);

        public Task GiveEffectiveTitleAsync(int userId, int effectiveTitleMasterId, CancellationToken ct) =>
            Api.GiveEffectiveTitleAsync(userId, effectiveTitleMasterId, ct);

        public Task AddAllianceBoardItemAsync(string subject, string body, bool isImportant) =>
            Api.AddAllianceBoardItemAsync(subject, body, isImportant);

        public Task UpdateAllianceBoardItemAsync(int id, string subject, string body, bool isImportant) =>
            Api.UpdateAllianceBoardItemAsync(id, subject, body, isImportant);

        public Task RemoveAllianceBoardItemAsync(int id) =>
            Api.RemoveAllianceBoardItemAsync(id);

        public Task<IEnumerable<AllianceBoardItem>> GetAllianceBoardItemsAsync() =>
            Api.GetAllianceBoardItemsAsync().OnSuccess(x => x.Items.AsEnumerable());

        public Task NotifyAllianceBoardItemAsync(int id) =>
            Api.NotifyAllianceBoardItemAsync(id);

        public Task<IEnumerable<AllianceMission>> GetAllianceMissionsAsync() =>
            Api.GetAllianceMissionsAsync().OnSuccess(x => x.Missions.AsEnumerable());

        public Task<IEnumerable<AllianceMission>> GetAllianceMissionHistoriesAsync() =>
            Api.GetAllianceMissionHistoriesAsync().OnSuccess(x => x.Missions.AsEnumerable());

        public Task ReadAllianceMissionResultAsync(int[] ids) =>
            Api.ReadAllianceMissionResultAsync(new ReadAllianceMissionResultRequest(ids));

        /// <summary>
        /// Builds a set of flags that block leaving. Only the unreceived-gift flag is set, and only
        /// when an alliance-gift badge exists with a positive count; otherwise None is returned.
        /// The |= form lets further flags be combined into the same result.
        /// </summary>
        public LeaveAllianceValidationResultType ValidateAllianceLeaving()
        {
            var result = LeaveAllianceValidationResultType.None;
            var badge = GetBadgeHolder(BadgeType.AllianceGift).Item;
            if (badge is not null && badge.Count > 0)
                result |= LeaveAllianceValidationResultType.NotReceivedAllianceGift;

            return result;
        }

        public INotifyItemChangedInventory<RallyAttackInfo> GetRallyAttacks(bool isSent) =>
            Parent.Repository.GetRallyAttacks(isSent);

        /// <summary>
        /// Sorts the array in place by rank descending for members that have a membership, placing
        /// anyone with a membership ahead of anyone without, then by power descending, then by user
        /// Id ascending.
        /// </summary>
        public static void SortMembersForList<T>(T[] array, Func<T, UserForAlliance> userSelector) =>
            Array.Sort(array, (x, y) =>
            {
                var xUser = userSelector(x);
                var yUser = userSelector(y);
                var xMembership = xUser.User.AllianceMembership;
                var yMembership = yUser.User.AllianceMembership;

                if (xMembership is not null && yMembership is not null)
                {
                    // The negated difference puts the higher rank first. Example: ranks 3 and 1
                    // give -(3 - 1) = -2, so the rank 3 entry sorts before the rank 1 entry.
                    if (xMembership.Rank != yMembership.Rank)
                        return -(xMembership.Rank - yMembership.Rank);
                }
                else
                {
                    if (xMembership is not null) return -1;
                    if (yMembership is not null) return 1;
                }

                // Subtracting x from y orders by power descending. Example: x power 500 and y
                // power 800 give 300, positive, so y comes first.
                var d = yUser.PowerValue - xUser.PowerValue;
                if (d != 0) return d;

                // Ascending user Id breaks remaining ties, so two entries with equal rank and
                // power always sort the same way.
                return xUser.User.Id - yUser.User.Id;
            });

        public int RequiredRankForOpenAllAllianceGifts =>
            Parent.Masters.Vip.RequiredRankForOpenAllAllianceGifts;

        /// <summary>
        /// True when the current VIP rank master does not allow opening all gifts at once;
        /// RequiredRankForOpenAllAllianceGifts gives the rank that does.
        /// </summary>
        public bool LacksVipRankForOpenAllGifts =>
            !Parent.Repository.VipRepository.CurrentVipRankMaster.CanOpenAllAllianceGifts;

        /// <summary>The player's alliance, null without one.</summary>
        public AllianceDetail AllianceInformation => _myAllianceDetail.Item;
    }
}
