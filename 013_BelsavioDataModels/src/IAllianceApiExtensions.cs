/*
 * Convenience overloads for IAllianceApi. Each method takes the fields of one request as optional
 * parameters, builds that request with them in the same order, and returns the task from the
 * interface method that accepts the request and the cancellation token. No validation happens
 * here, so an omitted value reaches the request as null, 0 or false. Methods returning Task<Null>
 * carry no response data.
 */
using System;
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IAllianceApiExtensions
    {
        /// <summary>
        /// iconId falls back to 0 when omitted, while requiresApproval is nullable, so it can be
        /// sent as null as well as true or false.
        /// </summary>
        public static Task<CreateAllianceResponse> CreateAllianceAsync(this IAllianceApi api, string name = null, string tag = null, string description = null, int iconId = default(int), string languageCode = null, bool? requiresApproval = null, CancellationToken ct = default(CancellationToken)) => api.CreateAllianceAsync(new CreateAllianceRequest(name, tag, description, iconId, languageCode, requiresApproval), ct);

        /// <summary>
        /// allianceId defaults to 0 when not given, as does every int parameter in this class
        /// declared with default(int).
        /// </summary>
        public static Task<LeaveAllianceResponse> LeaveAllianceAsync(this IAllianceApi api, int allianceId = default(int), CancellationToken ct = default(CancellationToken)) => api.LeaveAllianceAsync(new LeaveAllianceRequest(allianceId), ct);

        public static Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this IAllianceApi api, int allianceId = default(int), CancellationToken ct = default(CancellationToken)) => api.RequestJoinAllianceAsync(new RequestJoinAllianceRequest(allianceId), ct);

        public static Task<Null> CancelAllianceJoinRequestAsync(this IAllianceApi api, int allianceId = default(int), CancellationToken ct = default(CancellationToken)) => api.CancelAllianceJoinRequestAsync(new CancelAllianceJoinRequestRequest(allianceId), ct);

        /// <summary>
        /// A null search word is passed through unchanged to the request.
        /// </summary>
        public static Task<SearchAllianceResponse> SearchAllianceAsync(this IAllianceApi api, string word = null, CancellationToken ct = default(CancellationToken)) => api.SearchAllianceAsync(new SearchAllianceRequest(word), ct);

        /// <summary>
        /// worldId and id are both nullable and go into the request positionally as (worldId, id).
        /// The achievements and memorial title queries below take the same pair.
        /// </summary>
        public static Task<GetAllianceDetailResponse> GetAllianceDetailAsync(this IAllianceApi api, int? worldId = null, int? id = null, CancellationToken ct = default(CancellationToken)) => api.GetAllianceDetailAsync(new GetAllianceDetailRequest(worldId, id), ct);

        public static Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(this IAllianceApi api, int? worldId = null, int? id = null, CancellationToken ct = default(CancellationToken)) => api.GetAllianceAchievementsForAllianceProfilePageAsync(new GetAllianceAchievementsForAllianceProfilePageRequest(worldId, id), ct);

        /// <summary>
        /// Takes several gift ids in one call; a null array is passed on as is.
        /// </summary>
        public static Task<OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(this IAllianceApi api, int[] ids = null, CancellationToken ct = default(CancellationToken)) => api.OpenAllianceGiftsAsync(new OpenAllianceGiftsRequest(ids), ct);

        public static Task<GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(this IAllianceApi api, int? worldId = null, int? allianceId = null, CancellationToken ct = default(CancellationToken)) => api.GetAllianceMemorialTitlesAsync(new GetAllianceMemorialTitlesRequest(worldId, allianceId), ct);

        /// <summary>
        /// Forwards the whole AllianceAdministration array in a single request.
        /// </summary>
        public static Task<AdministerAllianceResponse> AdministerAllianceAsync(this IAllianceApi api, AllianceAdministration[] authority = null, CancellationToken ct = default(CancellationToken)) => api.AdministerAllianceAsync(new AdministerAllianceRequest(authority), ct);

        public static Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(this IAllianceApi api, int userId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetReinforcementInfoAsync(new GetReinforcementInfoRequest(userId), ct);

        public static Task<GetAllianceMembersResponse> GetAllianceMembersAsync(this IAllianceApi api, int allianceId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetAllianceMembersAsync(new GetAllianceMembersRequest(allianceId), ct);

        /// <summary>
        /// There is no response payload, so the caller only awaits completion.
        /// </summary>
        public static Task<Null> DecideWishAsync(this IAllianceApi api, int worldAbilityMasterId = default(int), CancellationToken ct = default(CancellationToken)) => api.DecideWishAsync(new DecideWishRequest(worldAbilityMasterId), ct);

        /// <summary>
        /// Argument order matters: userId comes first, then effectiveTitleMasterId, and both are
        /// plain ints defaulting to 0.
        /// </summary>
        public static Task<Null> GiveEffectiveTitleAsync(this IAllianceApi api, int userId = default(int), int effectiveTitleMasterId = default(int), CancellationToken ct = default(CancellationToken)) => api.GiveEffectiveTitleAsync(new GiveEffectiveTitleRequest(userId, effectiveTitleMasterId), ct);

        public static Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(this IAllianceApi api, int? worldId = null, CancellationToken ct = default(CancellationToken)) => api.GetEffectiveTitleHoldersAsync(new GetEffectiveTitleHoldersRequest(worldId), ct);

        /// <summary>
        /// Adding a board item takes no id, and isImportant defaults to false.
        /// UpdateAllianceBoardItemAsync below takes the same fields plus the id of the item to
        /// change.
        /// </summary>
        public static Task<Null> AddAllianceBoardItemAsync(this IAllianceApi api, string subject = null, string body = null, bool isImportant = default(bool), CancellationToken ct = default(CancellationToken)) => api.AddAllianceBoardItemAsync(new AddAllianceBoardItemRequest(subject, body, isImportant), ct);

        public static Task<Null> UpdateAllianceBoardItemAsync(this IAllianceApi api, int id = default(int), string subject = null, string body = null, bool isImportant = default(bool), CancellationToken ct = default(CancellationToken)) => api.UpdateAllianceBoardItemAsync(new UpdateAllianceBoardItemRequest(id, subject, body, isImportant), ct);

        /// <summary>
        /// Removal and notification both identify the board item only by its id.
        /// </summary>
        public static Task<Null> RemoveAllianceBoardItemAsync(this IAllianceApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.RemoveAllianceBoardItemAsync(new RemoveAllianceBoardItemRequest(id), ct);

        public static Task<Null> NotifyAllianceBoardItemAsync(this IAllianceApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.NotifyAllianceBoardItemAsync(new NotifyAllianceBoardItemRequest(id), ct);

        public static Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(this IAllianceApi api, int[] ids = null, CancellationToken ct = default(CancellationToken)) => api.ReadAllianceMissionResultAsync(new ReadAllianceMissionResultRequest(ids), ct);

        /// <summary>
        /// destination takes the default PositionIndex value when omitted. The soldiers array and
        /// durationMasterId are forwarded together with the valiant id in one request.
        /// </summary>
        public static Task<PromoteRallyAttackResponse> PromoteRallyAttackAsync(this IAllianceApi api, PositionIndex destination = default(PositionIndex), int valiantId = default(int), Soldier[] sendingSoldiers = null, int durationMasterId = default(int), CancellationToken ct = default(CancellationToken)) => api.PromoteRallyAttackAsync(new PromoteRallyAttackRequest(destination, valiantId, sendingSoldiers, durationMasterId), ct);

        /// <summary>
        /// Joining needs only the rally attack id and the soldiers to send, in that order.
        /// </summary>
        public static Task<JoinRallyAttackResponse> JoinRallyAttackAsync(this IAllianceApi api, int rallyAttackId = default(int), Soldier[] sendingSoldiers = null, CancellationToken ct = default(CancellationToken)) => api.JoinRallyAttackAsync(new JoinRallyAttackRequest(rallyAttackId, sendingSoldiers), ct);

        /// <summary>
        /// Sent and received rally attack details are separate calls with separate request types,
        /// each keyed by the rally attack id.
        /// </summary>
        public static Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync(this IAllianceApi api, int rallyAttackId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetSentRallyAttackDetailAsync(new GetSentRallyAttackDetailRequest(rallyAttackId), ct);

        public static Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(this IAllianceApi api, int rallyAttackId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetReceivedRallyAttackDetailAsync(new GetReceivedRallyAttackDetailRequest(rallyAttackId), ct);

    }
}
