/*
 * Alliance server calls grouped by concern: membership and join requests, help requests, search
 * and details, gifts, titles, board items, missions, reinforcements, wishes and rally attacks.
 * Calls with no request argument take only the optional cancellation token. Seven calls return
 * Null, so they report completion only; the rest return typed responses that a caller reads for
 * results.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	/// <summary>
	/// Calls returning Null give no payload beyond completion; every call accepts an optional
	/// cancellation token.
	/// </summary>
	public interface IAllianceApi {
		/// <summary>
		/// Create and leave each take a request object and return a typed response rather than
		/// Null.
		/// </summary>
		Task<CreateAllianceResponse> CreateAllianceAsync(CreateAllianceRequest arg, CancellationToken ct = default(CancellationToken));
		Task<LeaveAllianceResponse> LeaveAllianceAsync(LeaveAllianceRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Join request lifecycle: RequestJoinAllianceAsync sends one,
		/// CancelAllianceJoinRequestAsync withdraws it and returns Null, and
		/// GetAllianceJoinRequestAsync reads the current one with no argument.
		/// </summary>
		Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(RequestJoinAllianceRequest arg, CancellationToken ct = default(CancellationToken));
		Task<System.Null> CancelAllianceJoinRequestAsync(CancelAllianceJoinRequestRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetAllianceJoinRequestResponse> GetAllianceJoinRequestAsync(CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// ReceiveAllianceHelpAsync and both help-request getters take no request argument, so the
		/// cancellation token is all they accept.
		/// </summary>
		Task<ReceiveAllianceHelpResponse> ReceiveAllianceHelpAsync(CancellationToken ct = default(CancellationToken));
		Task<GetAllianceHelpRequestsResponse> GetAllianceHelpRequestsAsync(CancellationToken ct = default(CancellationToken));
		Task<GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequestsAsync(CancellationToken ct = default(CancellationToken));
		Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(CancellationToken ct = default(CancellationToken));
		Task<SearchAllianceResponse> SearchAllianceAsync(SearchAllianceRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetAllianceDetailResponse> GetAllianceDetailAsync(GetAllianceDetailRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// The alliance-page achievements call takes no argument, while the profile-page variant
		/// needs its own request object.
		/// </summary>
		Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync(CancellationToken ct = default(CancellationToken));
		Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(GetAllianceAchievementsForAllianceProfilePageRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetApplicantsResponse> GetApplicantsAsync(CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Gifts come in three calls: list them, open chosen ones through OpenAllianceGiftsRequest,
		/// or open all with no argument.
		/// </summary>
		Task<GetAllianceGiftsResponse> GetAllianceGiftsAsync(CancellationToken ct = default(CancellationToken));
		Task<OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(OpenAllianceGiftsRequest arg, CancellationToken ct = default(CancellationToken));
		Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(CancellationToken ct = default(CancellationToken));
		Task<GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(GetAllianceMemorialTitlesRequest arg, CancellationToken ct = default(CancellationToken));
		Task<AdministerAllianceResponse> AdministerAllianceAsync(AdministerAllianceRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetAvailableAllianceIconsResponse> GetAvailableAllianceIconsAsync(CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Reinforcement info has two forms: GetReinforcementInfoAsync takes a request, while the
		/// crystal castle variant takes none.
		/// </summary>
		Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(GetReinforcementInfoRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(CancellationToken ct = default(CancellationToken));
		Task<GetAllianceMembersResponse> GetAllianceMembersAsync(GetAllianceMembersRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// The wish list needs no argument, deciding a wish and giving an effective title both
		/// return Null, and title holders are fetched by request.
		/// </summary>
		Task<GetWishesResponse> GetWishesAsync(CancellationToken ct = default(CancellationToken));
		Task<System.Null> DecideWishAsync(DecideWishRequest arg, CancellationToken ct = default(CancellationToken));
		Task<System.Null> GiveEffectiveTitleAsync(GiveEffectiveTitleRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(GetEffectiveTitleHoldersRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Add, update, remove and notify for board items all return Null, so a caller that needs
		/// the resulting items reads them with GetAllianceBoardItemsAsync.
		/// </summary>
		Task<System.Null> AddAllianceBoardItemAsync(AddAllianceBoardItemRequest arg, CancellationToken ct = default(CancellationToken));
		Task<System.Null> UpdateAllianceBoardItemAsync(UpdateAllianceBoardItemRequest arg, CancellationToken ct = default(CancellationToken));
		Task<System.Null> RemoveAllianceBoardItemAsync(RemoveAllianceBoardItemRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetAllianceBoardItemsResponse> GetAllianceBoardItemsAsync(CancellationToken ct = default(CancellationToken));
		Task<System.Null> NotifyAllianceBoardItemAsync(NotifyAllianceBoardItemRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Mission list and histories take no argument; ReadAllianceMissionResultAsync takes a
		/// request and returns a typed response.
		/// </summary>
		Task<GetAllianceMissionsResponse> GetAllianceMissionsAsync(CancellationToken ct = default(CancellationToken));
		Task<GetAllianceMissionHistoriesResponse> GetAllianceMissionHistoriesAsync(CancellationToken ct = default(CancellationToken));
		Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(ReadAllianceMissionResultRequest arg, CancellationToken ct = default(CancellationToken));
		/// <summary>
		/// Rally attack calls: promote and join take requests, and the sent and received detail
		/// getters each take their own request type.
		/// </summary>
		Task<PromoteRallyAttackResponse> PromoteRallyAttackAsync(PromoteRallyAttackRequest arg, CancellationToken ct = default(CancellationToken));
		Task<JoinRallyAttackResponse> JoinRallyAttackAsync(JoinRallyAttackRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync(GetSentRallyAttackDetailRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(GetReceivedRallyAttackDetailRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
