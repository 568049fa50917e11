/*
 * Registers in-process handlers for the bookmark, field boss, expedition, colosseum teleport,
 * transmigrate world, ranking event and rally attack calls. Each method wraps the typed handler in
 * a lambda that casts the client's argument to the request type, then files it under the call's
 * name with the DummyApiClient. When _client is any other client, the as-cast yields null and the
 * registration is skipped without error. ApiFactory's Initialize…Mock methods, such as
 * InitializeBookmarkMock, call these while its constructor runs.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    // The mock registrations of the field, event, expedition and report calls (as in Api.Mock.cs).
    public partial class Api
    {
		/// <summary>
		/// ApiFactory's AddBookmark handler is registered here; it rejects the call once the
		/// bookmark count reaches BookmarkCapacity.
		/// </summary>
		public void RegisterAddBookmarkMock(Func<AddBookmarkRequest, Task<AddBookmarkResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AddBookmark", arg => f((AddBookmarkRequest)arg));
		}
		/// <summary>
		/// The update and remove handlers in ApiFactory look the id up first and throw when no
		/// bookmark has it.
		/// </summary>
		public void RegisterUpdateBookmarkMock(Func<UpdateBookmarkRequest, Task<UpdateBookmarkResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("UpdateBookmark", arg => f((UpdateBookmarkRequest)arg));
		}
		public void RegisterRemoveBookmarkMock(Func<RemoveBookmarkRequest, Task<RemoveBookmarkResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("RemoveBookmark", arg => f((RemoveBookmarkRequest)arg));
		}
		public void RegisterGetFieldBossAdditionalInfoMock(Func<GetFieldBossAdditionalInfoRequest, Task<GetFieldBossAdditionalInfoResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetFieldBossAdditionalInfo", arg => f((GetFieldBossAdditionalInfoRequest)arg));
		}
		/// <summary>
		/// This call has no request body, so the argument is cast to Null. ApiFactory's handler
		/// reports the expedition as returned only once server time reaches its end date.
		/// </summary>
		public void RegisterGetExpeditionStatusMock(Func<Null, Task<GetExpeditionStatusResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetExpeditionStatus", arg => f((Null)arg));
		}
		public void RegisterGetCollectionsMock(Func<GetCollectionsRequest, Task<GetCollectionsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetCollections", arg => f((GetCollectionsRequest)arg));
		}
		/// <summary>
		/// Depart's handler refuses a second departure while an earlier result is still unreceived.
		/// </summary>
		public void RegisterDepartMock(Func<DepartRequest, Task<DepartResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("Depart", arg => f((DepartRequest)arg));
		}
		public void RegisterReceiveExpeditionRewardsMock(Func<ReceiveExpeditionRewardsRequest, Task<ReceiveExpeditionRewardsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReceiveExpeditionRewards", arg => f((ReceiveExpeditionRewardsRequest)arg));
		}
		/// <summary>
		/// Each synchronization handled here moves the colosseum state one step, from waiting
		/// through teleporting to joining.
		/// </summary>
		public void RegisterSynchronizeColosseumTeleportMock(Func<SynchronizeColosseumTeleportRequest, Task<SynchronizeColosseumTeleportResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SynchronizeColosseumTeleport", arg => f((SynchronizeColosseumTeleportRequest)arg));
		}
		public void RegisterCancelColosseumTeleportMock(Func<CancelColosseumTeleportRequest, Task<CancelColosseumTeleportResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("CancelColosseumTeleport", arg => f((CancelColosseumTeleportRequest)arg));
		}
		/// <summary>
		/// Like GetExpeditionStatus, this handler takes Null; it changes state only when
		/// CanReturnFromColosseum is true.
		/// </summary>
		public void RegisterReturnFromColosseumMock(Func<Null, Task<ReturnFromColosseumResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReturnFromColosseum", arg => f((Null)arg));
		}
		public void RegisterGetTransmigrateWorldMock(Func<GetTransmigrateWorldRequest, Task<GetTransmigrateWorldResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetTransmigrateWorld", arg => f((GetTransmigrateWorldRequest)arg));
		}
		public void RegisterGetRankingEventPlanMock(Func<GetRankingEventPlanRequest, Task<GetRankingEventPlanResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingEventPlan", arg => f((GetRankingEventPlanRequest)arg));
		}
		public void RegisterPromoteRallyAttackMock(Func<PromoteRallyAttackRequest, Task<PromoteRallyAttackResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("PromoteRallyAttack", arg => f((PromoteRallyAttackRequest)arg));
		}
		public void RegisterJoinRallyAttackMock(Func<JoinRallyAttackRequest, Task<JoinRallyAttackResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("JoinRallyAttack", arg => f((JoinRallyAttackRequest)arg));
		}
		public void RegisterGetSentRallyAttackDetailMock(Func<GetSentRallyAttackDetailRequest, Task<GetSentRallyAttackDetailResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetSentRallyAttackDetail", arg => f((GetSentRallyAttackDetailRequest)arg));
		}
    }
}
