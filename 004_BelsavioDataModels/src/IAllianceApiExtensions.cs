/*
 * Gives IAllianceApi callers shorter call forms for each alliance endpoint: rally attacks, joining
 * and leaving, help requests, gifts, titles, reinforcements, board posts and missions. Each method
 * is a one-line expression body that calls the interface method of the same name and returns its
 * task without awaiting it. Overloads that take a prebuilt request, or no argument at all, pass
 * default (CancellationToken.None) and a null progress reporter, so those calls cannot be
 * cancelled or report progress. Field-wise overloads build the request object from their
 * parameters in the order listed and forward the caller's token and progress. Nothing is stored,
 * so the calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	/// <summary>
	/// Static and stateless. By C# overload rules these extensions are only chosen when no instance
	/// method of IAllianceApi matches the argument list at the call site.
	/// </summary>
	public static class IAllianceApiExtensions {
		/// <summary>
		/// The prebuilt request is forwarded unchanged, with CancellationToken.None and no progress
		/// reporter.
		/// </summary>
		public static Task<PromoteRallyAttackResponse> PromoteRallyAttackAsync(this IAllianceApi api, PromoteRallyAttackRequest arg)
		=> api.PromoteRallyAttackAsync(arg, default, null);

		/// <summary>
		/// Arguments go into the PromoteRallyAttackRequest constructor by position: destination,
		/// valiantId, sendingSoldiers, durationMasterId. valiantId is nullable and passed as given.
		/// sendingSoldiers is handed over as a sequence that this method never enumerates.
		/// </summary>
		public static Task<PromoteRallyAttackResponse> PromoteRallyAttackAsync(
			this IAllianceApi api, PositionIndex destination,
			int? valiantId, IEnumerable<Soldier> sendingSoldiers, int durationMasterId,
			System.Threading.CancellationToken ct = default, IProgress<float> progress = null)
		=> api.PromoteRallyAttackAsync(new PromoteRallyAttackRequest(destination, valiantId, sendingSoldiers, durationMasterId), ct, progress);

		#region JoinRallyAttack

		/// <summary>
		/// Same shape as the PromoteRallyAttack pair: the caller's request is sent with no
		/// cancellation and no progress.
		/// </summary>
		public static Task<JoinRallyAttackResponse> JoinRallyAttackAsync(
			this IAllianceApi api, JoinRallyAttackRequest arg)
			=> api.JoinRallyAttackAsync(arg, default, null);

		/// <summary>
		/// Builds JoinRallyAttackRequest(rallyAttackId, sendingSoldiers). The soldier sequence
		/// passes through here without being enumerated, and the caller's token and progress are
		/// forwarded.
		/// </summary>
		public static Task<JoinRallyAttackResponse> JoinRallyAttackAsync
		(
			this IAllianceApi api,
			int rallyAttackId, IEnumerable<Soldier> sendingSoldiers,
			System.Threading.CancellationToken ct = default,
			IProgress<float> progress = null
		)
		=> api.JoinRallyAttackAsync(new JoinRallyAttackRequest(rallyAttackId, sendingSoldiers), ct, progress);
		#endregion

		#region GetSentRallyAttackDetail

		/// <summary>
		/// Forwards a ready GetSentRallyAttackDetailRequest with CancellationToken.None and null
		/// progress.
		/// </summary>
		public static Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync(
			this IAllianceApi api, GetSentRallyAttackDetailRequest arg)
			=> api.GetSentRallyAttackDetailAsync(arg, default, null);

		/// <summary>
		/// Wraps only rallyAttackId. The received-side overload below takes the same single int, so
		/// calling the wrong one sends the id to the other endpoint and still compiles.
		/// </summary>
		public static Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync
		(
			this IAllianceApi api,
			int rallyAttackId,
			System.Threading.CancellationToken ct = default,
			IProgress<float> progress = null
		)
		=> api.GetSentRallyAttackDetailAsync(new GetSentRallyAttackDetailRequest(rallyAttackId), ct, progress);
		#endregion

		#region GetReceivedRallyAttackDetail

		/// <summary>
		/// Counterpart of the sent-detail shortcut, for the receiving side's request type.
		/// </summary>
		public static Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(
			this IAllianceApi api, GetReceivedRallyAttackDetailRequest arg)
			=> api.GetReceivedRallyAttackDetailAsync(arg, default, null);

		/// <summary>
		/// Wraps rallyAttackId in GetReceivedRallyAttackDetailRequest and forwards the caller's
		/// token and progress.
		/// </summary>
		public static Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync
		(
			this IAllianceApi api,
			int rallyAttackId,
			System.Threading.CancellationToken ct = default,
			IProgress<float> progress = null
		)
		=> api.GetReceivedRallyAttackDetailAsync(new GetReceivedRallyAttackDetailRequest(rallyAttackId), ct, progress);
		#endregion

		/// <summary>
		/// Sends the caller's CreateAllianceRequest without cancellation or progress.
		/// </summary>
		public static Task<CreateAllianceResponse> CreateAllianceAsync(this IAllianceApi api, CreateAllianceRequest arg)
		=> api.CreateAllianceAsync(arg, default, null);

		/// <summary>
		/// The six values become CreateAllianceRequest(name, tag, description, iconId,
		/// languageCode, requiresApproval) by position. name, tag, description and languageCode are
		/// all strings, so swapping two of them compiles and sends the wrong data; named arguments
		/// at call sites guard against that. A null requiresApproval is forwarded as is.
		/// </summary>
		public static Task<CreateAllianceResponse> CreateAllianceAsync(this IAllianceApi api,  string name, string tag, string description, int iconId, string languageCode, bool? requiresApproval, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.CreateAllianceAsync(new CreateAllianceRequest(name, tag, description, iconId, languageCode, requiresApproval), ct, progress);

		public static Task<LeaveAllianceResponse> LeaveAllianceAsync(this IAllianceApi api, LeaveAllianceRequest arg)
		=> api.LeaveAllianceAsync(arg, default, null);

		/// <summary>
		/// Only allianceId goes into the request; the same int-only shape is used by the join
		/// request and cancel overloads below.
		/// </summary>
		public static Task<LeaveAllianceResponse> LeaveAllianceAsync(this IAllianceApi api,  int allianceId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.LeaveAllianceAsync(new LeaveAllianceRequest(allianceId), ct, progress);

		public static Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this IAllianceApi api, RequestJoinAllianceRequest arg)
		=> api.RequestJoinAllianceAsync(arg, default, null);

		public static Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(this IAllianceApi api,  int allianceId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.RequestJoinAllianceAsync(new RequestJoinAllianceRequest(allianceId), ct, progress);

		/// <summary>
		/// Declared as plain Task, so awaiting this overload yields no value. The field-wise
		/// overload below returns the same interface call as Task&lt;Null&gt;.
		/// </summary>
		public static Task CancelAllianceJoinRequestAsync(this IAllianceApi api, CancelAllianceJoinRequestRequest arg)
		=> api.CancelAllianceJoinRequestAsync(arg, default, null);

		/// <summary>
		/// Wraps allianceId in CancelAllianceJoinRequestRequest and surfaces the interface's
		/// Task&lt;Null&gt; result directly.
		/// </summary>
		public static Task<Null> CancelAllianceJoinRequestAsync(this IAllianceApi api,  int allianceId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.CancelAllianceJoinRequestAsync(new CancelAllianceJoinRequestRequest(allianceId), ct, progress);

		/// <summary>
		/// No request body: the parameterless interface method is called with only
		/// CancellationToken.None and null progress. The other no-argument shortcuts in this class
		/// follow the same pattern.
		/// </summary>
		public static Task<GetAllianceJoinRequestResponse> GetAllianceJoinRequestAsync(this IAllianceApi api)
		=> api.GetAllianceJoinRequestAsync(default, null);

		public static Task<ReceiveAllianceHelpResponse> ReceiveAllianceHelpAsync(this IAllianceApi api)
		=> api.ReceiveAllianceHelpAsync(default, null);

		public static Task<GetAllianceHelpRequestsResponse> GetAllianceHelpRequestsAsync(this IAllianceApi api)
		=> api.GetAllianceHelpRequestsAsync(default, null);

		public static Task<GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequestsAsync(this IAllianceApi api)
		=> api.GetFieldBossHelpRequestsAsync(default, null);

		public static Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(this IAllianceApi api)
		=> api.GetRecommendedAllianceAsync(default, null);

		public static Task<SearchAllianceResponse> SearchAllianceAsync(this IAllianceApi api, SearchAllianceRequest arg)
		=> api.SearchAllianceAsync(arg, default, null);

		/// <summary>
		/// word is wrapped in SearchAllianceRequest without any check here, so null or empty text
		/// reaches the implementation as given.
		/// </summary>
		public static Task<SearchAllianceResponse> SearchAllianceAsync(this IAllianceApi api,  string word, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.SearchAllianceAsync(new SearchAllianceRequest(word), ct, progress);

		public static Task<GetAllianceDetailResponse> GetAllianceDetailAsync(this IAllianceApi api, GetAllianceDetailRequest arg)
		=> api.GetAllianceDetailAsync(arg, default, null);

		/// <summary>
		/// worldId and id are both int? and go into GetAllianceDetailRequest in that order. Since
		/// both are int?, swapping them still compiles.
		/// </summary>
		public static Task<GetAllianceDetailResponse> GetAllianceDetailAsync(this IAllianceApi api,  int? worldId, int? id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetAllianceDetailAsync(new GetAllianceDetailRequest(worldId, id), ct, progress);

		public static Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePageAsync(this IAllianceApi api)
		=> api.GetAllianceAchievementsForAlliancePageAsync(default, null);

		public static Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(this IAllianceApi api, GetAllianceAchievementsForAllianceProfilePageRequest arg)
		=> api.GetAllianceAchievementsForAllianceProfilePageAsync(arg, default, null);

		/// <summary>
		/// Takes the same (worldId, id) pair as GetAllianceDetailAsync but builds the profile-page
		/// achievements request.
		/// </summary>
		public static Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePageAsync(this IAllianceApi api,  int? worldId, int? id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetAllianceAchievementsForAllianceProfilePageAsync(new GetAllianceAchievementsForAllianceProfilePageRequest(worldId, id), ct, progress);

		public static Task<GetApplicantsResponse> GetApplicantsAsync(this IAllianceApi api)
		=> api.GetApplicantsAsync(default, null);

		public static Task<GetAllianceGiftsResponse> GetAllianceGiftsAsync(this IAllianceApi api)
		=> api.GetAllianceGiftsAsync(default, null);

		public static Task<OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(this IAllianceApi api, OpenAllianceGiftsRequest arg)
		=> api.OpenAllianceGiftsAsync(arg, default, null);

		/// <summary>
		/// ids is passed into OpenAllianceGiftsRequest without being enumerated.
		/// OpenAllAllianceGiftsAsync below takes no ids at all.
		/// </summary>
		public static Task<OpenAllianceGiftsResponse> OpenAllianceGiftsAsync(this IAllianceApi api,  IEnumerable<int> ids, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.OpenAllianceGiftsAsync(new OpenAllianceGiftsRequest(ids), ct, progress);

		public static Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(this IAllianceApi api)
		=> api.OpenAllAllianceGiftsAsync(default, null);

		public static Task<GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(this IAllianceApi api, GetAllianceMemorialTitlesRequest arg)
		=> api.GetAllianceMemorialTitlesAsync(arg, default, null);

		/// <summary>
		/// This pair is named allianceId rather than id, but like the detail overload it is two
		/// nullable ints passed in order.
		/// </summary>
		public static Task<GetAllianceMemorialTitlesResponse> GetAllianceMemorialTitlesAsync(this IAllianceApi api,  int? worldId, int? allianceId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetAllianceMemorialTitlesAsync(new GetAllianceMemorialTitlesRequest(worldId, allianceId), ct, progress);

		public static Task<AdministerAllianceResponse> AdministerAllianceAsync(this IAllianceApi api, AdministerAllianceRequest arg)
		=> api.AdministerAllianceAsync(arg, default, null);

		/// <summary>
		/// The authority sequence of AllianceAdministration entries is wrapped as given, without
		/// enumeration.
		/// </summary>
		public static Task<AdministerAllianceResponse> AdministerAllianceAsync(this IAllianceApi api,  IEnumerable<AllianceAdministration> authority, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.AdministerAllianceAsync(new AdministerAllianceRequest(authority), ct, progress);

		public static Task<GetAvailableAllianceIconsResponse> GetAvailableAllianceIconsAsync(this IAllianceApi api)
		=> api.GetAvailableAllianceIconsAsync(default, null);

		public static Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(this IAllianceApi api, GetReinforcementInfoRequest arg)
		=> api.GetReinforcementInfoAsync(arg, default, null);

		/// <summary>
		/// Looks up reinforcement info by a user id. The crystal-castle variant below takes no id.
		/// </summary>
		public static Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(this IAllianceApi api,  int userId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetReinforcementInfoAsync(new GetReinforcementInfoRequest(userId), ct, progress);

		public static Task<GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(this IAllianceApi api)
		=> api.GetCrystalCastleReinforcementInfoAsync(default, null);

		public static Task<GetAllianceMembersResponse> GetAllianceMembersAsync(this IAllianceApi api, GetAllianceMembersRequest arg)
		=> api.GetAllianceMembersAsync(arg, default, null);

		/// <summary>
		/// allianceId is the only field of GetAllianceMembersRequest built here.
		/// </summary>
		public static Task<GetAllianceMembersResponse> GetAllianceMembersAsync(this IAllianceApi api,  int allianceId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetAllianceMembersAsync(new GetAllianceMembersRequest(allianceId), ct, progress);

		public static Task<GetWishesResponse> GetWishesAsync(this IAllianceApi api)
		=> api.GetWishesAsync(default, null);

		/// <summary>
		/// Returns plain Task like the cancel-join shortcut, while the id overload returns
		/// Task&lt;Null&gt;.
		/// </summary>
		public static Task DecideWishAsync(this IAllianceApi api, DecideWishRequest arg)
		=> api.DecideWishAsync(arg, default, null);

		public static Task<Null> DecideWishAsync(this IAllianceApi api,  int worldAbilityMasterId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.DecideWishAsync(new DecideWishRequest(worldAbilityMasterId), ct, progress);

		public static Task GiveEffectiveTitleAsync(this IAllianceApi api, GiveEffectiveTitleRequest arg)
		=> api.GiveEffectiveTitleAsync(arg, default, null);

		/// <summary>
		/// userId and effectiveTitleMasterId are both int and are passed by position, so reversing
		/// them at a call site compiles and sends the wrong ids.
		/// </summary>
		public static Task<Null> GiveEffectiveTitleAsync(this IAllianceApi api,  int userId, int effectiveTitleMasterId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GiveEffectiveTitleAsync(new GiveEffectiveTitleRequest(userId, effectiveTitleMasterId), ct, progress);

		public static Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(this IAllianceApi api, GetEffectiveTitleHoldersRequest arg)
		=> api.GetEffectiveTitleHoldersAsync(arg, default, null);

		/// <summary>
		/// A null worldId is placed in the request unchanged.
		/// </summary>
		public static Task<GetEffectiveTitleHoldersResponse> GetEffectiveTitleHoldersAsync(this IAllianceApi api,  int? worldId, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.GetEffectiveTitleHoldersAsync(new GetEffectiveTitleHoldersRequest(worldId), ct, progress);

		public static Task AddAllianceBoardItemAsync(this IAllianceApi api, AddAllianceBoardItemRequest arg)
		=> api.AddAllianceBoardItemAsync(arg, default, null);

		/// <summary>
		/// Builds AddAllianceBoardItemRequest(subject, body, isImportant). This returns
		/// Task&lt;Null&gt;, while the request overload above returns plain Task.
		/// </summary>
		public static Task<Null> AddAllianceBoardItemAsync(this IAllianceApi api,  string subject, string body, bool isImportant, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.AddAllianceBoardItemAsync(new AddAllianceBoardItemRequest(subject, body, isImportant), ct, progress);

		public static Task UpdateAllianceBoardItemAsync(this IAllianceApi api, UpdateAllianceBoardItemRequest arg)
		=> api.UpdateAllianceBoardItemAsync(arg, default, null);

		/// <summary>
		/// Takes the item id first, then the same three fields as the add overload, in the same
		/// order.
		/// </summary>
		public static Task<Null> UpdateAllianceBoardItemAsync(this IAllianceApi api,  int id, string subject, string body, bool isImportant, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.UpdateAllianceBoardItemAsync(new UpdateAllianceBoardItemRequest(id, subject, body, isImportant), ct, progress);

		public static Task RemoveAllianceBoardItemAsync(this IAllianceApi api, RemoveAllianceBoardItemRequest arg)
		=> api.RemoveAllianceBoardItemAsync(arg, default, null);

		/// <summary>
		/// Remove and notify both identify a board item by a single int id.
		/// </summary>
		public static Task<Null> RemoveAllianceBoardItemAsync(this IAllianceApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.RemoveAllianceBoardItemAsync(new RemoveAllianceBoardItemRequest(id), ct, progress);

		public static Task<GetAllianceBoardItemsResponse> GetAllianceBoardItemsAsync(this IAllianceApi api)
		=> api.GetAllianceBoardItemsAsync(default, null);

		public static Task NotifyAllianceBoardItemAsync(this IAllianceApi api, NotifyAllianceBoardItemRequest arg)
		=> api.NotifyAllianceBoardItemAsync(arg, default, null);

		public static Task<Null> NotifyAllianceBoardItemAsync(this IAllianceApi api,  int id, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.NotifyAllianceBoardItemAsync(new NotifyAllianceBoardItemRequest(id), ct, progress);

		/// <summary>
		/// Missions and their histories are read through the no-argument form, with no token or
		/// progress.
		/// </summary>
		public static Task<GetAllianceMissionsResponse> GetAllianceMissionsAsync(this IAllianceApi api)
		=> api.GetAllianceMissionsAsync(default, null);

		public static Task<GetAllianceMissionHistoriesResponse> GetAllianceMissionHistoriesAsync(this IAllianceApi api)
		=> api.GetAllianceMissionHistoriesAsync(default, null);

		public static Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(this IAllianceApi api, ReadAllianceMissionResultRequest arg)
		=> api.ReadAllianceMissionResultAsync(arg, default, null);

		/// <summary>
		/// Marks mission results by id. The sequence is wrapped in ReadAllianceMissionResultRequest
		/// without enumeration, as with OpenAllianceGiftsAsync.
		/// </summary>
		public static Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(this IAllianceApi api,  IEnumerable<int> ids, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.ReadAllianceMissionResultAsync(new ReadAllianceMissionResultRequest(ids), ct, progress);
	}
}
