/*
 * Exposes a set of named remote endpoints as typed asynchronous methods on the partial Api class.
 * Each call method hands CallAsync on the shared _client a fixed endpoint name, its request object
 * (or null when the method takes no request), the cancellation token and an optional progress
 * reporter, and returns that task unawaited. Many endpoints also get a Register...Mock method that
 * installs a caller-supplied handler under the same endpoint name. The handler is installed only
 * when _client is a DummyApiClient, so the real and mock paths share one set of names.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using MessagePack;

namespace Belsavio.DataModels
{
	public partial class Api : IApi
	{
		/// <summary>
		/// Takes no request object, so null is sent as the request; progress may be left null when
		/// the caller does not track transfer progress.
		/// </summary>
		public Task<GetAllianceMissionHistoriesResponse> GetAllianceMissionHistoriesAsync(CancellationToken ct, IProgress<float> progress = null)
		{
			// Returns the client's task directly rather than awaiting it, so exceptions and
			// cancellation surface to whoever awaits the result.
			return _client.CallAsync<GetAllianceMissionHistoriesRequest, GetAllianceMissionHistoriesResponse>("GetAllianceMissionHistories", null, ct, progress);
		}

		/// <summary>
		/// Silently does nothing when _client is not a DummyApiClient, because the null-conditional
		/// call skips AddDummyLogic. The wrapper ignores the username argument, casts the incoming
		/// object to ReadAllianceMissionResultRequest and casts f's awaited result to
		/// IMessagePackSerializable. An argument of another type throws InvalidCastException inside
		/// the returned task.
		/// </summary>
		public void RegisterReadAllianceMissionResultMock(Func<ReadAllianceMissionResultRequest, Task<ReadAllianceMissionResultResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReadAllianceMissionResult", async (username, arg) => { return (IMessagePackSerializable)await f((ReadAllianceMissionResultRequest)arg); });
		}

		/// <summary>
		/// The string "ReadAllianceMissionResult" here is the same key the mock above registers
		/// under; keep both literals identical when renaming.
		/// </summary>
		public Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResultAsync(ReadAllianceMissionResultRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<ReadAllianceMissionResultRequest, ReadAllianceMissionResultResponse>("ReadAllianceMissionResult", arg, ct, progress);
		}


		/// <summary>
		/// Like the other request-less calls, passes null for the request, and no mock hook is
		/// defined beside it.
		/// </summary>
		public Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<GetAnnouncementOutlinesRequest, GetAnnouncementOutlinesResponse>("GetAnnouncementOutlines", null, ct, progress);
		}


		/// <summary>
		/// The request is forwarded as given; nothing here checks it for null.
		/// </summary>
		public Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(GetAnnouncementDetailRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<GetAnnouncementDetailRequest, GetAnnouncementDetailResponse>("GetAnnouncementDetail", arg, ct, progress);
		}

		/// <summary>
		/// Same wrapper pattern as the other Register methods, but the handler must produce an
		/// EmptyObject.
		/// </summary>
		public void RegisterIncrementCollaborationCounterMock(Func<IncrementCollaborationCounterRequest, Task<EmptyObject>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("IncrementCollaborationCounter", async (username, arg) => { return (IMessagePackSerializable)await f((IncrementCollaborationCounterRequest)arg); });
		}

		/// <summary>
		/// EmptyObject as the response type means the task carries no data and only reports
		/// completion, failure or cancellation.
		/// </summary>
		public Task<EmptyObject> IncrementCollaborationCounterAsync(IncrementCollaborationCounterRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<IncrementCollaborationCounterRequest, EmptyObject>("IncrementCollaborationCounter", arg, ct, progress);
		}

		/// <summary>
		/// The real call sends a null request. If the dummy client hands that null to the wrapper,
		/// the cast yields null without throwing, so f should accept a null argument.
		/// </summary>
		public void RegisterGetRewardDeliveredRanksMock(Func<GetRewardDeliveredRanksRequest, Task<GetRewardDeliveredRanksResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetRewardDeliveredRanks", async (username, arg) => { return (IMessagePackSerializable)await f((GetRewardDeliveredRanksRequest)arg); });
		}

		/// <summary>
		/// Request-less call; the matching mock registration is directly above.
		/// </summary>
		public Task<GetRewardDeliveredRanksResponse> GetRewardDeliveredRanksAsync(CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<GetRewardDeliveredRanksRequest, GetRewardDeliveredRanksResponse>("GetRewardDeliveredRanks", null, ct, progress);
		}

		/// <summary>
		/// Registers under "ReceiveRankRewards", matching the name used by ReceiveRankRewardsAsync
		/// below.
		/// </summary>
		public void RegisterReceiveRankRewardsMock(Func<ReceiveRankRewardsRequest, Task<ReceiveRankRewardsResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReceiveRankRewards", async (username, arg) => { return (IMessagePackSerializable)await f((ReceiveRankRewardsRequest)arg); });
		}

		/// <summary>
		/// Forwards arg, ct and progress unchanged to CallAsync.
		/// </summary>
		public Task<ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(ReceiveRankRewardsRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<ReceiveRankRewardsRequest, ReceiveRankRewardsResponse>("ReceiveRankRewards", arg, ct, progress);
		}


		/// <summary>
		/// Has no Register...Mock companion, so a DummyApiClient gets no handler for this endpoint
		/// from this class.
		/// </summary>
		public Task<AddBlacklistResponse> AddBlacklistAsync(AddBlacklistRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<AddBlacklistRequest, AddBlacklistResponse>("AddBlacklist", arg, ct, progress);
		}


		/// <summary>
		/// Same forwarding shape as AddBlacklistAsync, with its own request and response types.
		/// </summary>
		public Task<RemoveBlacklistResponse> RemoveBlacklistAsync(RemoveBlacklistRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<RemoveBlacklistRequest, RemoveBlacklistResponse>("RemoveBlacklist", arg, ct, progress);
		}

		/// <summary>
		/// Each bookmark operation (add, remove, update) has its own mock hook keyed by its
		/// endpoint name.
		/// </summary>
		public void RegisterAddBookmarkMock(Func<AddBookmarkRequest, Task<AddBookmarkResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AddBookmark", async (username, arg) => { return (IMessagePackSerializable)await f((AddBookmarkRequest)arg); });
		}

		/// <summary>
		/// Forwards the add request under the name its mock uses.
		/// </summary>
		public Task<AddBookmarkResponse> AddBookmarkAsync(AddBookmarkRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<AddBookmarkRequest, AddBookmarkResponse>("AddBookmark", arg, ct, progress);
		}

		/// <summary>
		/// Cast target is RemoveBookmarkRequest; registering a handler for the wrong request type
		/// compiles only if f's signature matches, which the generic parameter enforces.
		/// </summary>
		public void RegisterRemoveBookmarkMock(Func<RemoveBookmarkRequest, Task<RemoveBookmarkResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("RemoveBookmark", async (username, arg) => { return (IMessagePackSerializable)await f((RemoveBookmarkRequest)arg); });
		}

		/// <summary>
		/// Forwards the remove request unchanged.
		/// </summary>
		public Task<RemoveBookmarkResponse> RemoveBookmarkAsync(RemoveBookmarkRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<RemoveBookmarkRequest, RemoveBookmarkResponse>("RemoveBookmark", arg, ct, progress);
		}

		/// <summary>
		/// Registers the update handler; a later registration for the same name is handled by
		/// DummyApiClient, not by this method.
		/// </summary>
		public void RegisterUpdateBookmarkMock(Func<UpdateBookmarkRequest, Task<UpdateBookmarkResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("UpdateBookmark", async (username, arg) => { return (IMessagePackSerializable)await f((UpdateBookmarkRequest)arg); });
		}

		/// <summary>
		/// Forwards the update request unchanged.
		/// </summary>
		public Task<UpdateBookmarkResponse> UpdateBookmarkAsync(UpdateBookmarkRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<UpdateBookmarkRequest, UpdateBookmarkResponse>("UpdateBookmark", arg, ct, progress);
		}


		/// <summary>
		/// No mock hook exists beside this chat call, unlike the ticket and translation calls that
		/// follow.
		/// </summary>
		public Task<SendChatMessageResponse> SendChatMessageAsync(SendChatMessageRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<SendChatMessageRequest, SendChatMessageResponse>("SendChatMessage", arg, ct, progress);
		}

		/// <summary>
		/// Wraps f so the dummy client can return a GetChatEngineTicketResponse typed as
		/// IMessagePackSerializable.
		/// </summary>
		public void RegisterGetChatEngineTicketMock(Func<GetChatEngineTicketRequest, Task<GetChatEngineTicketResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetChatEngineTicket", async (username, arg) => { return (IMessagePackSerializable)await f((GetChatEngineTicketRequest)arg); });
		}

		/// <summary>
		/// Sends the ticket request under "GetChatEngineTicket".
		/// </summary>
		public Task<GetChatEngineTicketResponse> GetChatEngineTicketAsync(GetChatEngineTicketRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<GetChatEngineTicketRequest, GetChatEngineTicketResponse>("GetChatEngineTicket", arg, ct, progress);
		}

		/// <summary>
		/// Registers the translation handler under the same literal used by
		/// TranslateChatMessageAsync.
		/// </summary>
		public void RegisterTranslateChatMessageMock(Func<TranslateChatMessageRequest, Task<TranslateChatMessageResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("TranslateChatMessage", async (username, arg) => { return (IMessagePackSerializable)await f((TranslateChatMessageRequest)arg); });
		}

		/// <summary>
		/// Forwards the translation request unchanged.
		/// </summary>
		public Task<TranslateChatMessageResponse> TranslateChatMessageAsync(TranslateChatMessageRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<TranslateChatMessageRequest, TranslateChatMessageResponse>("TranslateChatMessage", arg, ct, progress);
		}


		/// <summary>
		/// The building calls here (create, upgrade, delete, move) have no mock hooks and differ
		/// only in endpoint name and types.
		/// </summary>
		public Task<CreateBuildingResponse> CreateBuildingAsync(CreateBuildingRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<CreateBuildingRequest, CreateBuildingResponse>("CreateBuilding", arg, ct, progress);
		}


		/// <summary>
		/// Forwards the upgrade request unchanged.
		/// </summary>
		public Task<UpgradeBuildingResponse> UpgradeBuildingAsync(UpgradeBuildingRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<UpgradeBuildingRequest, UpgradeBuildingResponse>("UpgradeBuilding", arg, ct, progress);
		}


		/// <summary>
		/// Forwards the delete request unchanged.
		/// </summary>
		public Task<DeleteBuildingResponse> DeleteBuildingAsync(DeleteBuildingRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<DeleteBuildingRequest, DeleteBuildingResponse>("DeleteBuilding", arg, ct, progress);
		}


		/// <summary>
		/// Forwards the move request unchanged.
		/// </summary>
		public Task<MoveBuildingResponse> MoveBuildingAsync(MoveBuildingRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<MoveBuildingRequest, MoveBuildingResponse>("MoveBuilding", arg, ct, progress);
		}


		/// <summary>
		/// Forwards the request unchanged; no mock hook is defined for it.
		/// </summary>
		public Task<ReadCityWalkerResponse> ReadCityWalkerAsync(ReadCityWalkerRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<ReadCityWalkerRequest, ReadCityWalkerResponse>("ReadCityWalker", arg, ct, progress);
		}


		/// <summary>
		/// Same forwarding shape as ReadCityWalkerAsync, with its own types.
		/// </summary>
		public Task<ReadCityBonusSneakerResponse> ReadCityBonusSneakerAsync(ReadCityBonusSneakerRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<ReadCityBonusSneakerRequest, ReadCityBonusSneakerResponse>("ReadCityBonusSneaker", arg, ct, progress);
		}

		/// <summary>
		/// Validation and activation of collaboration codes each have their own mock hook and
		/// response type.
		/// </summary>
		public void RegisterValidateCollaborationCodeMock(Func<ValidateCollaborationCodeRequest, Task<ValidateCollaborationCodeResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ValidateCollaborationCode", async (username, arg) => { return (IMessagePackSerializable)await f((ValidateCollaborationCodeRequest)arg); });
		}

		/// <summary>
		/// Sends the validation request under the name its mock registers with.
		/// </summary>
		public Task<ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(ValidateCollaborationCodeRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<ValidateCollaborationCodeRequest, ValidateCollaborationCodeResponse>("ValidateCollaborationCode", arg, ct, progress);
		}

		/// <summary>
		/// Registers the activation handler under "ActivateCollaborationCode".
		/// </summary>
		public void RegisterActivateCollaborationCodeMock(Func<ActivateCollaborationCodeRequest, Task<ActivateCollaborationCodeResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ActivateCollaborationCode", async (username, arg) => { return (IMessagePackSerializable)await f((ActivateCollaborationCodeRequest)arg); });
		}

		/// <summary>
		/// Forwards the activation request unchanged.
		/// </summary>
		public Task<ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(ActivateCollaborationCodeRequest arg, CancellationToken ct, IProgress<float> progress = null)
		{
			return _client.CallAsync<ActivateCollaborationCodeRequest, ActivateCollaborationCodeResponse>("ActivateCollaborationCode", arg, ct, progress);
		}
	}
}
