/*
 * Routes named API calls to caller-supplied functions whenever the current client is a
 * DummyApiClient. Each Register method checks the client type. Only on a match does it give
 * AddDummyLogic the call's name and a handler that forwards the untyped argument to f, usually
 * after casting it to the call's request type. The handler returns f's Task unchanged. For any
 * other client, or a null one, the method returns silently with nothing registered. Calls without
 * a request use Null in place of a request type.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api
    {
        /// <summary>
        /// This property is expression-bodied, so every access re-reads Client. Each registration
        /// below therefore sees whichever client is installed when it runs, and registering before
        /// a DummyApiClient is in place does nothing.
        /// </summary>
        ApiClientBase _client => Client;

		/// <summary>
		/// If the client is not a DummyApiClient, the as cast yields null and the null-conditional
		/// call skips AddDummyLogic, so registration becomes a silent no-op.
		/// </summary>
		public void RegisterGetAnnouncementOutlinesMock(Func<Null, Task<GetAnnouncementOutlinesResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetAnnouncementOutlines", arg => f((Null)arg));
		}
		/// <summary>
		/// The cast to GetAnnouncementDetailRequest runs each time the handler is invoked, not at
		/// registration. An argument of another type only fails when the call is made.
		/// </summary>
		public void RegisterGetAnnouncementDetailMock(Func<GetAnnouncementDetailRequest, Task<GetAnnouncementDetailResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetAnnouncementDetail", arg => f((GetAnnouncementDetailRequest)arg));
		}
		/// <summary>
		/// f is only captured here, never invoked. A null f is accepted at registration and fails
		/// with a NullReferenceException only once the handler runs.
		/// </summary>
		public void RegisterAddBlacklistMock(Func<AddBlacklistRequest, Task<AddBlacklistResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AddBlacklist", arg => f((AddBlacklistRequest)arg));
		}
		/// <summary>
		/// Only the name literal ties this handler to RemoveBlacklist. The compiler checks f's
		/// types against the cast but not the string, so a rename must update the literal by hand.
		/// </summary>
		public void RegisterRemoveBlacklistMock(Func<RemoveBlacklistRequest, Task<RemoveBlacklistResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("RemoveBlacklist", arg => f((RemoveBlacklistRequest)arg));
		}
		/// <summary>
		/// The Task from f is handed back exactly as returned. The wrapper adds no awaiting, retry
		/// or error handling around SendChatMessage.
		/// </summary>
		public void RegisterSendChatMessageMock(Func<SendChatMessageRequest, Task<SendChatMessageResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SendChatMessage", arg => f((SendChatMessageRequest)arg));
		}
		/// <summary>
		/// CreateBuilding, UpgradeBuilding, DeleteBuilding and MoveBuilding each need their own
		/// registration. Registering one does not register the others.
		/// </summary>
		public void RegisterCreateBuildingMock(Func<CreateBuildingRequest, Task<CreateBuildingResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("CreateBuilding", arg => f((CreateBuildingRequest)arg));
		}
		/// <summary>
		/// Nothing here validates the UpgradeBuildingRequest before f receives it. Any checks on
		/// its contents belong in f.
		/// </summary>
		public void RegisterUpgradeBuildingMock(Func<UpgradeBuildingRequest, Task<UpgradeBuildingResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("UpgradeBuilding", arg => f((UpgradeBuildingRequest)arg));
		}
		/// <summary>
		/// If f throws before producing a Task, the exception leaves the handler directly instead
		/// of arriving as a faulted Task.
		/// </summary>
		public void RegisterDeleteBuildingMock(Func<DeleteBuildingRequest, Task<DeleteBuildingResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("DeleteBuilding", arg => f((DeleteBuildingRequest)arg));
		}
		/// <summary>
		/// f's parameter type matches the cast inside the lambda, so a function written for a
		/// different request type will not compile against this signature.
		/// </summary>
		public void RegisterMoveBuildingMock(Func<MoveBuildingRequest, Task<MoveBuildingResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("MoveBuilding", arg => f((MoveBuildingRequest)arg));
		}
		/// <summary>
		/// The method keeps no state of its own. Calling it again simply calls AddDummyLogic again
		/// with a new handler for ReadCityWalker.
		/// </summary>
		public void RegisterReadCityWalkerMock(Func<ReadCityWalkerRequest, Task<ReadCityWalkerResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReadCityWalker", arg => f((ReadCityWalkerRequest)arg));
		}
		/// <summary>
		/// This uses the same null-conditional form as the methods above. Only the name and the
		/// request and response types differ.
		/// </summary>
		public void RegisterReadCityBonusSneakerMock(Func<ReadCityBonusSneakerRequest, Task<ReadCityBonusSneakerResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("ReadCityBonusSneaker", arg => f((ReadCityBonusSneakerRequest)arg));
		}
        /// <summary>
        /// This block switches to a two-parameter lambda, which selects the AddDummyLogic overload
        /// whose handler also receives isAsync.
        /// </summary>
        public void RegisterGetFieldDetailsMock(Func<GetFieldDetailsRequest, Task<GetFieldDetailsResponse>> f)
        {
            var d = _client as DummyApiClient;
            // An explicit early return replaces the null-conditional call. For a null or non-dummy
            // client the outcome is the same: nothing is registered.
            if(d == null) return;
            // isAsync is never read, so f is called the same way whatever value the client passes
            // for it.
            d.AddDummyLogic("GetFieldDetails", (req, isAsync) =>
            {
                // f's Task is returned without awaiting, so a fault inside it reaches whoever
                // awaits the call, not this lambda.
                return f((GetFieldDetailsRequest)req);
            });
        }
        /// <summary>
        /// March follows the GetFieldDetails form: it returns early for a non-dummy client and
        /// registers a handler that ignores isAsync.
        /// </summary>
        public void RegisterMarchMock(Func<MarchRequest, Task<MarchResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("March", (req, isAsync) =>
            {
                // req arrives as an untyped argument, and the cast restores MarchRequest so f can
                // stay strongly typed.
                return f((MarchRequest)req);
            });
        }
        /// <summary>
        /// MarchFieldBoss is registered under its own name, apart from March, so each needs its own
        /// handler even when both should answer alike.
        /// </summary>
        public void RegisterMarchFieldBossMock(Func<MarchFieldBossRequest, Task<MarchFieldBossResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("MarchFieldBoss", (req, isAsync) =>
            {
                return f((MarchFieldBossRequest)req);
            });
        }
        /// <summary>
        /// Scout uses the same two-parameter form. An argument that is not a ScoutRequest fails at
        /// the cast inside the handler.
        /// </summary>
        public void RegisterScoutMock(Func<ScoutRequest, Task<ScoutResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("Scout", (req, isAsync) =>
            {
                return f((ScoutRequest)req);
            });
        }
        /// <summary>
        /// The handler adds nothing of its own, so whatever f returns for
        /// GetFieldBossAttackRankings is exactly what the call gets back.
        /// </summary>
        public void RegisterGetFieldBossAttackRankingsMock(Func<GetFieldBossAttackRankingsRequest, Task<GetFieldBossAttackRankingsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldBossAttackRankings", (req, isAsync) =>
            {
                return f((GetFieldBossAttackRankingsRequest)req);
            });
        }
        /// <summary>
        /// The response type here is Null, so f completes its Task with a Null result rather than a
        /// response object; the request is still typed.
        /// </summary>
        public void RegisterRequestFieldBossHelpMock(Func<RequestFieldBossHelpRequest, Task<System.Null>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("RequestFieldBossHelp", (req, isAsync) =>
            {
                return f((RequestFieldBossHelpRequest)req);
            });
        }
        /// <summary>
        /// The GetFieldServerUrlResponse handed back is built entirely by f; this method supplies
        /// no value of its own.
        /// </summary>
        public void RegisterGetFieldServerUrlMock(Func<GetFieldServerUrlRequest, Task<GetFieldServerUrlResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldServerUrl", (req, isAsync) =>
            {
                return f((GetFieldServerUrlRequest)req);
            });
        }
        /// <summary>
        /// UpgradeSkill keeps the form that ignores isAsync. Switching to a one-parameter lambda
        /// would select the other AddDummyLogic overload.
        /// </summary>
        public void RegisterUpgradeSkillMock(Func<UpgradeSkillRequest, Task<UpgradeSkillResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("UpgradeSkill", (req, isAsync) =>
            {
                return f((UpgradeSkillRequest)req);
            });
        }
        /// <summary>
        /// AddEquipment and RemoveEquipment are separate names. The handler registered here expects
        /// AddEquipmentRequest arguments only.
        /// </summary>
        public void RegisterAddEquipmentMock(Func<AddEquipmentRequest, Task<AddEquipmentResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("AddEquipment", (req, isAsync) =>
            {
                return f((AddEquipmentRequest)req);
            });
        }
        /// <summary>
        /// The literals RemoveEquipmentFrom and RemoveEquipment differ only by the trailing From,
        /// so a copy slip would register one handler under the other's name.
        /// </summary>
        public void RegisterRemoveEquipmentFromMock(Func<RemoveEquipmentFromRequest, Task<RemoveEquipmentFromResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("RemoveEquipmentFrom", (req, isAsync) =>
            {
                return f((RemoveEquipmentFromRequest)req);
            });
        }
        /// <summary>
        /// d is tested once, and after the null check the lambda captures only f, not d.
        /// </summary>
        public void RegisterRemoveEquipmentMock(Func<RemoveEquipmentRequest, Task<RemoveEquipmentResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("RemoveEquipment", (req, isAsync) =>
            {
                return f((RemoveEquipmentRequest)req);
            });
        }
        /// <summary>
        /// AddEnhancer uses the same capture, so f alone lives on inside the handler after
        /// registration.
        /// </summary>
        public void RegisterAddEnhancerMock(Func<AddEnhancerRequest, Task<AddEnhancerResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("AddEnhancer", (req, isAsync) =>
            {
                return f((AddEnhancerRequest)req);
            });
        }
        /// <summary>
        /// Four FriendshipPointStory calls follow. Each is registered separately with its own
        /// request and response types.
        /// </summary>
        public void RegisterGetFriendshipPointStoryOutlinesMock(Func<GetFriendshipPointStoryOutlinesRequest, Task<GetFriendshipPointStoryOutlinesResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStoryOutlines", (req, isAsync) =>
            {
                return f((GetFriendshipPointStoryOutlinesRequest)req);
            });
        }
        /// <summary>
        /// The drama request is cast and passed along as is. If f returns a null Task, that null is
        /// what the handler returns.
        /// </summary>
        public void RegisterGetFriendshipPointStoryDramaMock(Func<GetFriendshipPointStoryDramaRequest, Task<GetFriendshipPointStoryDramaResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStoryDrama", (req, isAsync) =>
            {
                return f((GetFriendshipPointStoryDramaRequest)req);
            });
        }
        /// <summary>
        /// This handler returns f's Task directly, and no state in this class changes when it runs.
        /// </summary>
        public void RegisterReadFriendshipPointStoryMock(Func<ReadFriendshipPointStoryRequest, Task<ReadFriendshipPointStoryResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ReadFriendshipPointStory", (req, isAsync) =>
            {
                return f((ReadFriendshipPointStoryRequest)req);
            });
        }
        /// <summary>
        /// Summary uses the same cast-and-forward handler as the outlines and drama calls above.
        /// </summary>
        public void RegisterGetFriendshipPointStorySummaryMock(Func<GetFriendshipPointStorySummaryRequest, Task<GetFriendshipPointStorySummaryResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStorySummary", (req, isAsync) =>
            {
                return f((GetFriendshipPointStorySummaryRequest)req);
            });
        }
        /// <summary>
        /// There is no request type here. The handler never reads req and always calls f with null,
        /// so f cannot see what the caller passed.
        /// </summary>
        public void RegisterGetFriendshipPointStoryUnreadIdsMock(Func<System.Null, Task<GetFriendshipPointStoryUnreadIdsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStoryUnreadIds", (req, isAsync) =>
            {
                // Because null is passed literally instead of casting req, even a non-null
                // argument is discarded.
                return f(null);
            });
        }
        /// <summary>
        /// As with GetFriendshipPointStoryUnreadIds, f is always given null, so a function
        /// registered here must not depend on its argument.
        /// </summary>
        public void RegisterReadValiantLevelUpSummaryMock(Func<System.Null, Task<ReadValiantLevelUpSummaryResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ReadValiantLevelUpSummary", (req, isAsync) =>
            {
                return f(null);
            });
        }
        /// <summary>
        /// ChangeHero returns to forwarding the cast request, unlike the request-less calls on
        /// either side of it.
        /// </summary>
        public void RegisterChangeHeroMock(Func<ChangeHeroRequest, Task<ChangeHeroResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ChangeHero", (req, isAsync) =>
            {
                return f((ChangeHeroRequest)req);
            });
        }
        /// <summary>
        /// This is another request-less call handled with f(null). GetLoginData further down
        /// instead casts its argument to Null and forwards it.
        /// </summary>
        public void RegisterGetUnlockedValiantTemplateIdsMock(Func<System.Null, Task<GetUnlockedValiantTemplateIdsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetUnlockedValiantTemplateIds", (req, isAsync) =>
            {
                return f(null);
            });
        }
		/// <summary>
		/// From here the name is held in a local rpcId and the one-parameter overload is used
		/// again. The behavior matches the null-conditional methods at the top.
		/// </summary>
		public void RegisterUseConsumableMock(Func<UseConsumableRequest, Task<UseConsumableResponse>> f)
		{
			var rpcId = "UseConsumable";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((UseConsumableRequest)arg));
		}
		/// <summary>
		/// If the client is not a DummyApiClient, the method returns before any handler is created.
		/// </summary>
		public void RegisterCombineEnhancerMock(Func<CombineEnhancerRequest, Task<CombineEnhancerResponse>> f)
		{
			var rpcId = "CombineEnhancer";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((CombineEnhancerRequest)arg));
		}
		/// <summary>
		/// The lambda closes over f only. rpcId and dummyApiClient are locals used just for this
		/// one registration.
		/// </summary>
		public void RegisterCombineMaterialMock(Func<CombineMaterialRequest, Task<CombineMaterialResponse>> f)
		{
			var rpcId = "CombineMaterial";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((CombineMaterialRequest)arg));
		}
		/// <summary>
		/// CreateEquipment and UpgradeEquipment each have their own name and request type, and
		/// registering one does not register the other.
		/// </summary>
		public void RegisterCreateEquipmentMock(Func<CreateEquipmentRequest, Task<CreateEquipmentResponse>> f)
		{
			var rpcId = "CreateEquipment";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((CreateEquipmentRequest)arg));
		}
		/// <summary>
		/// This handler casts to UpgradeEquipmentRequest, so an argument of any other request type
		/// would fail at that cast.
		/// </summary>
		public void RegisterUpgradeEquipmentMock(Func<UpgradeEquipmentRequest, Task<UpgradeEquipmentResponse>> f)
		{
			var rpcId = "UpgradeEquipment";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((UpgradeEquipmentRequest)arg));
		}
		/// <summary>
		/// GetSmithyInfo takes no request, so its argument is cast to Null. Unlike the f(null)
		/// methods, whatever Null-typed argument arrives is forwarded.
		/// </summary>
		public void RegisterGetSmithyInfoMock(Func<Null, Task<GetSmithyInfoResponse>> f)
		{
			var rpcId = "GetSmithyInfo";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((Null)arg));
		}
		/// <summary>
		/// This returns to the null-conditional one-liner. Because ?. short-circuits its arguments,
		/// the lambda is not even created when the cast gives null.
		/// </summary>
		public void RegisterAcquireSmithyInfoCraftedMock(Func<AcquireSmithyInfoCraftedRequest, Task<AcquireSmithyInfoCraftedResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("AcquireSmithyInfoCrafted", arg => f((AcquireSmithyInfoCraftedRequest)arg));
		}
		/// <summary>
		/// With ?., the whole argument list, lambda included, is skipped for a non-dummy client, so
		/// no handler object is built.
		/// </summary>
		public void RegisterGetSmithyInfosCraftHistoryMock(Func<Null, Task<GetSmithyInfosCraftHistoryResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetSmithyInfosCraftHistory", arg => f((Null)arg));
		}
		/// <summary>
		/// The handler adds nothing of its own to OpenTreasureBox; the response comes entirely from
		/// f.
		/// </summary>
		public void RegisterOpenTreasureBoxMock(Func<OpenTreasureBoxRequest, Task<OpenTreasureBoxResponse>> f)
		{
			var rpcId = "OpenTreasureBox";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((OpenTreasureBoxRequest)arg));
		}
		/// <summary>
		/// SellEquipmentRequest is forwarded exactly as cast. Checking or rejecting it is left to
		/// f.
		/// </summary>
		public void RegisterSellEquipmentMock(Func<SellEquipmentRequest, Task<SellEquipmentResponse>> f)
		{
			var rpcId = "SellEquipment";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((SellEquipmentRequest)arg));
		}
		/// <summary>
		/// GetSystemGifts has no request, so its argument is cast to Null before f is called.
		/// </summary>
		public void RegisterGetSystemGiftsMock(Func<Null, Task<GetSystemGiftsResponse>> f)
		{
			var rpcId = "GetSystemGifts";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((Null)arg));
		}
		/// <summary>
		/// OpenSystemGifts is registered apart from GetSystemGifts, so the two calls can be
		/// answered by different functions.
		/// </summary>
		public void RegisterOpenSystemGiftsMock(Func<OpenSystemGiftsRequest, Task<OpenSystemGiftsResponse>> f)
		{
			var rpcId = "OpenSystemGifts";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((OpenSystemGiftsRequest)arg));
		}
		/// <summary>
		/// RequestAllianceHelp uses the same local-name form, and AddDummyLogic is reached only
		/// after the null check passes.
		/// </summary>
		public void RegisterRequestAllianceHelpMock(Func<RequestAllianceHelpRequest, Task<RequestAllianceHelpResponse>> f)
		{
			var rpcId = "RequestAllianceHelp";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((RequestAllianceHelpRequest)arg));
		}
		/// <summary>
		/// CancelJob, CompleteJobInstantly and GetJobCompletionInfo are three separate names, each
		/// needing its own registration.
		/// </summary>
		public void RegisterCancelJobMock(Func<CancelJobRequest, Task<CancelJobResponse>> f)
		{
			var rpcId = "CancelJob";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((CancelJobRequest)arg));
		}
		/// <summary>
		/// The CompleteJobInstantlyRequest is forwarded as is, and the reply is whatever f
		/// produces.
		/// </summary>
		public void RegisterCompleteJobInstantlyMock(Func<CompleteJobInstantlyRequest, Task<CompleteJobInstantlyResponse>> f)
		{
			var rpcId = "CompleteJobInstantly";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((CompleteJobInstantlyRequest)arg));
		}
		/// <summary>
		/// f's Task is returned unawaited, so a slow Task from f delays the call by exactly as
		/// long.
		/// </summary>
		public void RegisterGetJobCompletionInfoMock(Func<GetJobCompletionInfoRequest, Task<GetJobCompletionInfoResponse>> f)
		{
			var rpcId = "GetJobCompletionInfo";
			var dummyApiClient = _client as DummyApiClient;
			if (dummyApiClient == null) return;
			dummyApiClient.AddDummyLogic(rpcId, arg => f((GetJobCompletionInfoRequest)arg));
		}
        /// <summary>
        /// The is pattern tests and binds in one step. dummyClient exists only inside the if, so
        /// the registration must stay inside it.
        /// </summary>
        public void RegisterReadLoginBonusMock(Func<ReadLoginBonusRequest, System.Threading.Tasks.Task<ReadLoginBonusResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("ReadLoginBonus", arg => f((ReadLoginBonusRequest)arg));
            }
        }
        /// <summary>
        /// The fully qualified System.Threading.Tasks.Task is the same Task type used by the other
        /// methods; only the spelling differs.
        /// </summary>
        public void RegisterGetBuildingMastersMock(Func<GetBuildingMastersRequest, System.Threading.Tasks.Task<GetBuildingMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("GetBuildingMasters", arg => f((GetBuildingMastersRequest)arg));
            }
        }
        /// <summary>
        /// When the pattern test fails for GetCityPlaceMasters, the registration is skipped
        /// entirely.
        /// </summary>
        public void RegisterGetCityPlaceMastersMock(Func<GetCityPlaceMastersRequest, System.Threading.Tasks.Task<GetCityPlaceMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("GetCityPlaceMasters", arg => f((GetCityPlaceMastersRequest)arg));
            }
        }
        /// <summary>
        /// Each masters call in this group has its own request type, so one function cannot serve
        /// several of them without separate registrations.
        /// </summary>
        public void RegisterGetSoldierMastersMock(Func<GetSoldierMastersRequest, System.Threading.Tasks.Task<GetSoldierMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("GetSoldierMasters", arg => f((GetSoldierMastersRequest)arg));
            }
        }
        /// <summary>
        /// GetValiantMastersRequest is cast inside the handler, after registration has already
        /// succeeded.
        /// </summary>
        public void RegisterGetValiantMastersMock(Func<GetValiantMastersRequest, System.Threading.Tasks.Task<GetValiantMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("GetValiantMasters", arg => f((GetValiantMastersRequest)arg));
            }
        }
        /// <summary>
        /// This is the last of the masters group and has the same shape as GetBuildingMasters.
        /// </summary>
        public void RegisterGetFirstSituationMastersMock(Func<GetFirstSituationMastersRequest, System.Threading.Tasks.Task<GetFirstSituationMastersResponse>> f)
        {
            if (_client is GeneratedCommon.Api.DummyApiClient dummyClient)
            {
                dummyClient.AddDummyLogic("GetFirstSituationMasters", arg => f((GetFirstSituationMastersRequest)arg));
            }
        }
        /// <summary>
        /// The reply type is Null, so f finishes with a Null value, while the setting request
        /// itself is forwarded unchanged.
        /// </summary>
        public void RegisterSetPushNotificationSettingMock( Func<SetPushNotificationSettingRequest, System.Threading.Tasks.Task<System.Null>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "SetPushNotificationSetting",
                                              t => f( (SetPushNotificationSettingRequest)t ) );
            }
        }
        /// <summary>
        /// Unlike SetPushNotificationSetting, this call takes no request. The argument is cast to
        /// Null and forwarded.
        /// </summary>
        public void RegisterGetPushNotificationSettingMock( Func<System.Null, System.Threading.Tasks.Task<GetPushNotificationSettingResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetPushNotificationSetting",
                                              t => f( (System.Null)t ) );
            }
        }
        /// <summary>
        /// SetDailyBarrierEnabled and UpdateDailyBarrierStartTime are separate names with separate
        /// handlers.
        /// </summary>
        public void RegisterSetDailyBarrierEnabledMock( Func<SetDailyBarrierEnabledRequest, System.Threading.Tasks.Task<SetDailyBarrierEnabledResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "SetDailyBarrierEnabled",
                                              t => f( (SetDailyBarrierEnabledRequest)t ) );
            }
        }
        /// <summary>
        /// A null client and a client of another type are treated alike: the != null test fails and
        /// nothing happens.
        /// </summary>
        public void RegisterUpdateDailyBarrierStartTimeMock( Func<UpdateDailyBarrierStartTimeRequest, System.Threading.Tasks.Task<UpdateDailyBarrierStartTimeResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "UpdateDailyBarrierStartTime",
                                              t => f( (UpdateDailyBarrierStartTimeRequest)t ) );
            }
        }
        /// <summary>
        /// A purchase mock receives the BuySkuItemRequest. Whatever response f returns is
        /// handed to the caller exactly as a server reply would be.
        /// </summary>
        public void RegisterBuySkuItemMock( Func<BuySkuItemRequest, System.Threading.Tasks.Task<BuySkuItemResponse>> f )
        {
            // Registration does no type checking beyond the delegate signature. The cast to
            // BuySkuItemRequest happens on each call.
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "BuySkuItem",
                                              t => f( (BuySkuItemRequest)t ) );
            }
        }
        /// <summary>
        /// GetSkuLineup is registered separately from BuySkuItem, so one can have a function
        /// registered while the other does not.
        /// </summary>
        public void RegisterGetSkuLineupMock( Func<GetSkuLineupRequest, System.Threading.Tasks.Task<GetSkuLineupResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetSkuLineup",
                                              t => f( (GetSkuLineupRequest)t ) );
            }
        }
        /// <summary>
        /// GetChargeCoinDetail has no request, and its argument is cast to Null on every call.
        /// </summary>
        public void RegisterGetChargeCoinDetailMock( Func<System.Null, System.Threading.Tasks.Task<GetChargeCoinDetailResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "GetChargeCoinDetail",
                                              t => f( (System.Null)t ) );
            }
        }
        /// <summary>
        /// The SetBirthDateRequest reaches f with no check made here on its contents.
        /// </summary>
        public void RegisterSetBirthDateMock( Func<SetBirthDateRequest, System.Threading.Tasks.Task<SetBirthDateResponse>> f )
        {
            var dummyApiClient = _client as GeneratedCommon.Api.DummyApiClient;

            if ( dummyApiClient != null )
            {
                dummyApiClient.AddDummyLogic( "SetBirthDate",
                                              t => f( (SetBirthDateRequest)t ) );
            }
        }
		/// <summary>
		/// With the negated is pattern, dummy is definitely assigned only past the return, which is
		/// why the return must come first.
		/// </summary>
		public void RegisterRegisterPortableAccountMock(Func<RegisterPortableAccountRequest ,Task<RegisterPortableAccountResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("RegisterPortableAccount", (json)=> f((RegisterPortableAccountRequest)json));
		}
		/// <summary>
		/// GetPortableAccount takes Null. The cast lets the lambda's parameter stay untyped while f
		/// stays typed.
		/// </summary>
		public void RegisterGetPortableAccountMock(Func<Null ,Task<GetPortableAccountResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetPortableAccount", (json)=> f((Null)json));
		}
		/// <summary>
		/// The ChangePortableAccountId request is forwarded as cast, and nothing here reads its
		/// fields.
		/// </summary>
		public void RegisterChangePortableAccountIdMock(Func<ChangePortableAccountIdRequest ,Task<ChangePortableAccountIdResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("ChangePortableAccountId", (json)=> f((ChangePortableAccountIdRequest)json));
		}
		/// <summary>
		/// The lambda parameter is named json, but it is cast straight to the request type, so it
		/// is treated as a request object here and never parsed as text.
		/// </summary>
		public void RegisterChangePortableAccountPasswordMock(Func<ChangePortableAccountPasswordRequest ,Task<ChangePortableAccountPasswordResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("ChangePortableAccountPassword", (json)=> f((ChangePortableAccountPasswordRequest)json));
		}
		/// <summary>
		/// Registration for UpdateProfileComment is skipped for any client that fails the pattern
		/// test.
		/// </summary>
		public void RegisterUpdateProfileCommentMock(Func<UpdateProfileCommentRequest ,Task<UpdateProfileCommentResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("UpdateProfileComment", (json)=> f((UpdateProfileCommentRequest)json));
		}
		/// <summary>
		/// GetUserForProfile forwards its request, and the response is entirely what f returns.
		/// </summary>
		public void RegisterGetUserForProfileMock(Func<GetUserForProfileRequest ,Task<GetUserForProfileResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetUserForProfile", (json)=> f((GetUserForProfileRequest)json));
		}
		/// <summary>
		/// GetUserMemorialTitles and UpdateUserMemorialTitle are registered separately, each under
		/// its own name.
		/// </summary>
		public void RegisterGetUserMemorialTitlesMock(Func<GetUserMemorialTitlesRequest ,Task<GetUserMemorialTitlesResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetUserMemorialTitles", (json)=> f((GetUserMemorialTitlesRequest)json));
		}
		public void RegisterUpdateUserMemorialTitleMock(Func<UpdateUserMemorialTitleRequest ,Task<UpdateUserMemorialTitleResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("UpdateUserMemorialTitle", (json)=> f((UpdateUserMemorialTitleRequest)json));
		}
		/// <summary>
		/// GetAvailableUserIcons takes no request and casts its argument to Null.
		/// </summary>
		public void RegisterGetAvailableUserIconsMock(Func<Null ,Task<GetAvailableUserIconsResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetAvailableUserIcons", (json)=> f((Null)json));
		}
		/// <summary>
		/// Nothing here links UpdateUserIcon to the icons that a GetAvailableUserIcons function
		/// returns; any such consistency is up to the caller's functions.
		/// </summary>
		public void RegisterUpdateUserIconMock(Func<UpdateUserIconRequest ,Task<UpdateUserIconResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("UpdateUserIcon", (json)=> f((UpdateUserIconRequest)json));
		}
		/// <summary>
		/// FromWorld and FromUniverse are two names with different request types, so each needs its
		/// own handler.
		/// </summary>
		public void RegisterGetUserOutlineFromWorldMock(Func<GetUserOutlineFromWorldRequest ,Task<GetUserOutlineFromWorldResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetUserOutlineFromWorld", (json)=> f((GetUserOutlineFromWorldRequest)json));
		}
		public void RegisterGetUserOutlineFromUniverseMock(Func<GetUserOutlineFromUniverseRequest ,Task<GetUserOutlineFromUniverseResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetUserOutlineFromUniverse", (json)=> f((GetUserOutlineFromUniverseRequest)json));
		}
		/// <summary>
		/// As elsewhere in this group, the json-named argument is cast, not parsed.
		/// </summary>
		public void RegisterGetCapturedValiantsMock(Func<GetCapturedValiantsRequest ,Task<GetCapturedValiantsResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetCapturedValiants", (json)=> f((GetCapturedValiantsRequest)json));
		}
		/// <summary>
		/// GetQuests and CollectQuestReward are separate, so the function for one never receives
		/// the other's requests.
		/// </summary>
		public void RegisterGetQuestsMock(Func<GetQuestsRequest ,Task<GetQuestsResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetQuests", (json)=> f((GetQuestsRequest)json));
		}
		public void RegisterCollectQuestRewardMock(Func<CollectQuestRewardRequest ,Task<CollectQuestRewardResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("CollectQuestReward", (json)=> f((CollectQuestRewardRequest)json));
		}
		/// <summary>
		/// ReadFirstSituation is a separate name from GetFirstSituationMasters, registered above.
		/// </summary>
		public void RegisterReadFirstSituationMock(Func<ReadFirstSituationRequest ,Task<ReadFirstSituationResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("ReadFirstSituation", (json)=> f((ReadFirstSituationRequest)json));
		}
		/// <summary>
		/// This is the last method in the negated-pattern style.
		/// </summary>
		public void RegisterGetRankingOutlinesMock(Func<GetRankingOutlinesRequest ,Task<GetRankingOutlinesResponse>> f)
		{
			if (!(_client is GeneratedCommon.Api.DummyApiClient dummy)) return;
			dummy.AddDummyLogic("GetRankingOutlines", (json)=> f((GetRankingOutlinesRequest)json));
		}
        /// <summary>
        /// This compact form returns early on a null d and then registers a one-parameter handler.
        /// It follows the earlier var d methods, minus isAsync.
        /// </summary>
        public void RegisterCreateSoldierMock(Func<CreateSoldierRequest, Task<CreateSoldierResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("CreateSoldier",req => f((CreateSoldierRequest)req));
        }
        /// <summary>
        /// DeleteSoldier, like CreateSoldier, forwards its cast request with no checks of its own.
        /// </summary>
        public void RegisterDeleteSoldierMock(Func<DeleteSoldierRequest, Task<DeleteSoldierResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("DeleteSoldier",req => f((DeleteSoldierRequest)req));
        }
        /// <summary>
        /// HealSoldier's handler is independent of the other soldier registrations.
        /// </summary>
        public void RegisterHealSoldierMock(Func<HealSoldierRequest, Task<HealSoldierResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("HealSoldier",req => f((HealSoldierRequest)req));
        }
        /// <summary>
        /// GoBackReinforcement and GoBackCrystalCastleReinforcement differ in name and in request
        /// and response types.
        /// </summary>
        public void RegisterGoBackReinforcementMock(Func<GoBackReinforcementRequest, Task<GoBackReinforcementResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GoBackReinforcement",req => f((GoBackReinforcementRequest)req));
        }
        public void RegisterGoBackCrystalCastleReinforcementMock(Func<GoBackCrystalCastleReinforcementRequest, Task<GoBackCrystalCastleReinforcementResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GoBackCrystalCastleReinforcement",req => f((GoBackCrystalCastleReinforcementRequest)req));
        }
        /// <summary>
        /// The GetGameSettingRequest is forwarded, and the settings returned are whatever f builds.
        /// </summary>
        public void RegisterGetGameSettingMock(Func<GetGameSettingRequest, Task<GetGameSettingResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetGameSetting",req => f((GetGameSettingRequest)req));
        }
        /// <summary>
        /// This code registers Login like any other name, with no order enforced relative to
        /// GetLoginData or RegisterUser.
        /// </summary>
        public void RegisterLoginMock(Func<LoginRequest, Task<LoginResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("Login",req => f((LoginRequest)req));
        }
        /// <summary>
        /// GetLoginData casts its argument to Null, whereas GetFriendshipPointStoryUnreadIds above
        /// passes null outright.
        /// </summary>
        public void RegisterGetLoginDataMock(Func<Null, Task<GetLoginDataResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetLoginData",req => f((Null)req));
        }
        /// <summary>
        /// Both sides are Null here: the call takes no request and returns no data, so f receives
        /// and produces Null.
        /// </summary>
        public void RegisterAcceptUserPolicyMock(Func<Null, Task<Null>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("AcceptUserPolicy",req => f((Null)req));
        }
        /// <summary>
        /// RegisterUser forwards its cast request, and the reply is entirely f's result.
        /// </summary>
        public void RegisterRegisterUserMock(Func<RegisterUserRequest, Task<RegisterUserResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("RegisterUser",req => f((RegisterUserRequest)req));
        }
        /// <summary>
        /// InitializeHero uses the same compact early-return form.
        /// </summary>
        public void RegisterInitializeHeroMock(Func<InitializeHeroRequest, Task<InitializeHeroResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("InitializeHero",req => f((InitializeHeroRequest)req));
        }
        /// <summary>
        /// The handler calls f once per invocation and caches nothing, so a Poll function runs
        /// again on every poll request.
        /// </summary>
        public void RegisterPollMock(Func<PollRequest, Task<PollResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("Poll",req => f((PollRequest)req));
        }
        /// <summary>
        /// Synchronize and SynchronizeTime are separate names, and both take Null.
        /// </summary>
        public void RegisterSynchronizeMock(Func<Null, Task<SynchronizeResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("Synchronize",req => f((Null)req));
        }
        public void RegisterSynchronizeTimeMock(Func<Null, Task<SynchronizeTimeResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("SynchronizeTime",req => f((Null)req));
        }
        /// <summary>
        /// UpdateWarEvent takes Null and returns the UpdateWarEventResponse that f produces.
        /// </summary>
        public void RegisterUpdateWarEventMock(Func<Null, Task<UpdateWarEventResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("UpdateWarEvent",req => f((Null)req));
        }
        public void RegisterGetWorldsMock(Func<Null, Task<GetWorldsResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetWorlds",req => f((Null)req));
        }
        /// <summary>
        /// This style uses a local c and an early return. The request is typed, and f must finish
        /// with a Null.
        /// </summary>
        public void RegisterLogUnexpectedExceptionMock(Func<LogUnexpectedExceptionRequest, Task<Null>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "LogUnexpectedException",
                a => f( (LogUnexpectedExceptionRequest)a )
            );
        }
        /// <summary>
        /// ForceBuySkuItem is a separate name from BuySkuItem, with its own request and response
        /// types.
        /// </summary>
        public void RegisterForceBuySkuItemMock(Func<ForceBuySkuItemRequest, Task<ForceBuySkuItemResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "ForceBuySkuItem",
                a => f( (ForceBuySkuItemRequest)a )
            );
        }
        /// <summary>
        /// CreateAlliance, LeaveAlliance and RequestJoinAlliance are each registered separately.
        /// </summary>
        public void RegisterCreateAllianceMock(Func<CreateAllianceRequest, Task<CreateAllianceResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "CreateAlliance",
                a => f( (CreateAllianceRequest)a )
            );
        }
        public void RegisterLeaveAllianceMock(Func<LeaveAllianceRequest, Task<LeaveAllianceResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "LeaveAlliance",
                a => f( (LeaveAllianceRequest)a )
            );
        }
        public void RegisterRequestJoinAllianceMock(Func<RequestJoinAllianceRequest, Task<RequestJoinAllianceResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "RequestJoinAlliance",
                a => f( (RequestJoinAllianceRequest)a )
            );
        }
        /// <summary>
        /// This call returns Null, so f needs no response object.
        /// </summary>
        public void RegisterCancelAllianceJoinRequestMock(Func<CancelAllianceJoinRequestRequest, Task<Null>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "CancelAllianceJoinRequest",
                a => f( (CancelAllianceJoinRequestRequest)a )
            );
        }
        /// <summary>
        /// GetAllianceJoinRequest takes no request and casts its argument to Null.
        /// </summary>
        public void RegisterGetAllianceJoinRequestMock(Func<Null, Task<GetAllianceJoinRequestResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetAllianceJoinRequest",
                a => f( (Null)a )
            );
        }
        /// <summary>
        /// ReceiveAllianceHelp takes Null, and its response is built entirely by f.
        /// </summary>
        public void RegisterReceiveAllianceHelpMock(Func<Null, Task<ReceiveAllianceHelpResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "ReceiveAllianceHelp",
                a => f( (Null)a )
            );
        }
        /// <summary>
        /// GetAllianceHelpRequests is separate from RequestAllianceHelp and ReceiveAllianceHelp
        /// above.
        /// </summary>
        public void RegisterGetAllianceHelpRequestsMock(Func<Null, Task<GetAllianceHelpRequestsResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetAllianceHelpRequests",
                a => f( (Null)a )
            );
        }
        /// <summary>
        /// GetFieldBossHelpRequests takes Null and has no link to the RequestFieldBossHelp
        /// registration.
        /// </summary>
        public void RegisterGetFieldBossHelpRequestsMock(Func<Null, Task<GetFieldBossHelpRequestsResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetFieldBossHelpRequests",
                a => f( (Null)a )
            );
        }
        /// <summary>
        /// GetRecommendedAlliance takes Null.
        /// </summary>
        public void RegisterGetRecommendedAllianceMock(Func<Null, Task<GetRecommendedAllianceResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetRecommendedAlliance",
                a => f( (Null)a )
            );
        }
        /// <summary>
        /// SearchAllianceRequest is forwarded unchanged, and any search result comes from f.
        /// </summary>
        public void RegisterSearchAllianceMock(Func<SearchAllianceRequest, Task<SearchAllianceResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "SearchAlliance",
                a => f( (SearchAllianceRequest)a )
            );
        }
        /// <summary>
        /// GetAllianceDetail forwards its typed request like the other alliance calls.
        /// </summary>
        public void RegisterGetAllianceDetailMock(Func<GetAllianceDetailRequest, Task<GetAllianceDetailResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetAllianceDetail",
                a => f( (GetAllianceDetailRequest)a )
            );
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceAchievementsForAlliancePageAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceAchievementsForAlliancePageMock(Func<Null, Task<GetAllianceAchievementsForAlliancePageResponse>> f)
        {
            // The explicit this changes nothing; _client still re-reads Client here.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAllianceAchievementsForAlliancePage", arg => f((Null)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceAchievementsForAllianceProfilePageAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceAchievementsForAllianceProfilePageMock(Func<GetAllianceAchievementsForAllianceProfilePageRequest, Task<GetAllianceAchievementsForAllianceProfilePageResponse>> f)
        {
            // This call is separate from the ForAlliancePage call above and takes a typed request
            // instead of Null.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAllianceAchievementsForAllianceProfilePage", arg => f((GetAllianceAchievementsForAllianceProfilePageRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetApplicantsAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetApplicantsMock(Func<Null, Task<GetApplicantsResponse>> f)
        {
            // GetApplicants takes Null, so the argument is cast to Null.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetApplicants", arg => f((Null)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceGiftsAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceGiftsMock(Func<Null, Task<GetAllianceGiftsResponse>> f)
        {
            // GetAllianceGifts is registered apart from OpenAllianceGifts below.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAllianceGifts", arg => f((Null)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.OpenAllianceGiftsAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterOpenAllianceGiftsMock(Func<OpenAllianceGiftsRequest, Task<OpenAllianceGiftsResponse>> f)
        {
            // The OpenAllianceGiftsRequest is cast on each invocation before f sees it.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("OpenAllianceGifts", arg => f((OpenAllianceGiftsRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceMemorialTitlesAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceMemorialTitlesMock(Func<GetAllianceMemorialTitlesRequest, Task<GetAllianceMemorialTitlesResponse>> f)
        {
            // GetAllianceMemorialTitles is separate from GetUserMemorialTitles registered earlier.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAllianceMemorialTitles", arg => f((GetAllianceMemorialTitlesRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.AdministerAllianceAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterAdministerAllianceMock(Func<AdministerAllianceRequest, Task<AdministerAllianceResponse>> f)
        {
            // AdministerAllianceRequest is forwarded as is, with no checks here.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("AdministerAlliance", arg => f((AdministerAllianceRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAvailableAllianceIconsAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAvailableAllianceIconsMock(Func<Null, Task<GetAvailableAllianceIconsResponse>> f)
        {
            // GetAvailableAllianceIcons takes Null, mirroring GetAvailableUserIcons.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAvailableAllianceIcons", arg => f((Null)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetReinforcementInfoAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetReinforcementInfoMock(Func<GetReinforcementInfoRequest, Task<GetReinforcementInfoResponse>> f)
        {
            // GetReinforcementInfo takes a typed request, while the crystal castle variant below
            // takes Null.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetReinforcementInfo", arg => f((GetReinforcementInfoRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetCrystalCastleReinforcementInfoAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetCrystalCastleReinforcementInfoMock(Func<Null, Task<GetCrystalCastleReinforcementInfoResponse>> f)
        {
            // The argument is cast to Null because this call has no request.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetCrystalCastleReinforcementInfo", arg => f((Null)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceMembersAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceMembersMock(Func<GetAllianceMembersRequest, Task<GetAllianceMembersResponse>> f)
        {
            // GetAllianceMembersRequest is forwarded unchanged to f.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAllianceMembers", arg => f((GetAllianceMembersRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetWishesAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetWishesMock(Func<Null, Task<GetWishesResponse>> f)
        {
            // GetWishes takes Null and returns f's GetWishesResponse.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetWishes", arg => f((Null)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.DecideWishAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterDecideWishMock(Func<DecideWishRequest, Task<Null>> f)
        {
            // DecideWish returns Null, so f produces no response data.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("DecideWish", arg => f((DecideWishRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetEffectiveTitleHoldersAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetEffectiveTitleHoldersMock(Func<GetEffectiveTitleHoldersRequest, Task<GetEffectiveTitleHoldersResponse>> f)
        {
            // GetEffectiveTitleHoldersRequest is cast and forwarded.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetEffectiveTitleHolders", arg => f((GetEffectiveTitleHoldersRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.AddAllianceBoardItemAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterAddAllianceBoardItemMock(Func<AddAllianceBoardItemRequest, Task<Null>> f)
        {
            // The three board-item calls that write return Null, while GetAllianceBoardItems
            // returns a response.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("AddAllianceBoardItem", arg => f((AddAllianceBoardItemRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.UpdateAllianceBoardItemAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterUpdateAllianceBoardItemMock(Func<UpdateAllianceBoardItemRequest, Task<Null>> f)
        {
            // UpdateAllianceBoardItem is independent of the add and remove registrations.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("UpdateAllianceBoardItem", arg => f((UpdateAllianceBoardItemRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.RemoveAllianceBoardItemAsync(arg, ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterRemoveAllianceBoardItemMock(Func<RemoveAllianceBoardItemRequest, Task<Null>> f)
        {
            // RemoveAllianceBoardItem returns Null.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("RemoveAllianceBoardItem", arg => f((RemoveAllianceBoardItemRequest)arg));
        }
        /// <summary>
        /// ダミー処理を登録する。
        ///
        /// コールスタックが深くなることと、
        /// グローバルの共有リソースを事前に初期化しておかないといけないという
        /// 構造が強制される手間の方が大きいので
        /// ISON的な処理を返すような「何かタスクを返すメソッド」にすることを推奨。
        /// 
        /// _.GetAllianceBoardItemsAsync(ct, progress)の挙動を変える場合は下を書き換えてください
        /// </summary>
        public void RegisterGetAllianceBoardItemsMock(Func<Null, Task<GetAllianceBoardItemsResponse>> f)
        {
            // GetAllianceBoardItems takes Null.
            var client = this._client as DummyApiClient;
            if (client == null) return;
            client.AddDummyLogic("GetAllianceBoardItems", arg => f((Null)arg));
        }
		/// <summary>
		/// The parameter named __ is an ordinary identifier, not a discard, and is cast to
		/// GetRankingDetailRequest like the others.
		/// </summary>
		public void RegisterGetRankingDetailMock(Func<GetRankingDetailRequest,Task<GetRankingDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingDetail",__=>f((GetRankingDetailRequest)__));
		}
		/// <summary>
		/// GetUserAchievements and GetAllianceAchievements are separate names with different
		/// request types.
		/// </summary>
		public void RegisterGetUserAchievementsMock(Func<GetUserAchievementsRequest,Task<GetUserAchievementsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetUserAchievements",__=>f((GetUserAchievementsRequest)__));
		}
		/// <summary>
		/// GetAllianceAchievements is also distinct from the two ForAlliance page calls registered
		/// above.
		/// </summary>
		public void RegisterGetAllianceAchievementsMock(Func<GetAllianceAchievementsRequest,Task<GetAllianceAchievementsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetAllianceAchievements",__=>f((GetAllianceAchievementsRequest)__));
		}
		/// <summary>
		/// GetRankingEventDetail forwards its typed request.
		/// </summary>
		public void RegisterGetRankingEventDetailMock(Func<GetRankingEventDetailRequest,Task<GetRankingEventDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingEventDetail",__=>f((GetRankingEventDetailRequest)__));
		}
		/// <summary>
		/// ReadRankingEventProgress uses the same one-line null-conditional form.
		/// </summary>
		public void RegisterReadRankingEventProgressMock(Func<ReadRankingEventProgressRequest,Task<ReadRankingEventProgressResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("ReadRankingEventProgress",__=>f((ReadRankingEventProgressRequest)__));
		}
		/// <summary>
		/// This call takes no request, so the mock receives a Null argument rather than
		/// a request. The cast keeps the delegate signature uniform with the other mocks.
		/// </summary>
		public void RegisterUpdateRankingEventsMock(Func<Null,Task<UpdateRankingEventsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("UpdateRankingEvents",__=>f((Null)__));
		}
		/// <summary>
		/// GetRankingEventOutlines takes Null.
		/// </summary>
		public void RegisterGetRankingEventOutlinesMock(Func<Null,Task<GetRankingEventOutlinesResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetRankingEventOutlines",__=>f((Null)__));
		}
		/// <summary>
		/// GetReportOutlines and GetReports are separate names with their own request types.
		/// </summary>
		public void RegisterGetReportOutlinesMock(Func<GetReportOutlinesRequest,Task<GetReportOutlinesResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetReportOutlines",__=>f((GetReportOutlinesRequest)__));
		}
		/// <summary>
		/// GetReportsRequest is cast per call and forwarded.
		/// </summary>
		public void RegisterGetReportsMock(Func<GetReportsRequest,Task<GetReportsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetReports",__=>f((GetReportsRequest)__));
		}
		/// <summary>
		/// ReadReports returns a response, unlike the protect and delete calls that follow.
		/// </summary>
		public void RegisterReadReportsMock(Func<ReadReportsRequest,Task<ReadReportsResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("ReadReports",__=>f((ReadReportsRequest)__));
		}
		/// <summary>
		/// The mock must return a Null task, matching a call whose response carries no data.
		/// </summary>
		public void RegisterProtectReportsMock(Func<ProtectReportsRequest,Task<Null>> f){
			(_client as DummyApiClient)?.AddDummyLogic("ProtectReports",__=>f((ProtectReportsRequest)__));
		}
		/// <summary>
		/// DeleteReports returns Null, like ProtectReports.
		/// </summary>
		public void RegisterDeleteReportsMock(Func<DeleteReportsRequest,Task<Null>> f){
			(_client as DummyApiClient)?.AddDummyLogic("DeleteReports",__=>f((DeleteReportsRequest)__));
		}
		/// <summary>
		/// SendMail returns Null, so f only needs to complete its Task.
		/// </summary>
		public void RegisterSendMailMock(Func<SendMailRequest,Task<Null>> f){
			(_client as DummyApiClient)?.AddDummyLogic("SendMail",__=>f((SendMailRequest)__));
		}
		/// <summary>
		/// GetBattleReportDetail is separate from GetReports and forwards its own request type.
		/// </summary>
		public void RegisterGetBattleReportDetailMock(Func<GetBattleReportDetailRequest,Task<GetBattleReportDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetBattleReportDetail",__=>f((GetBattleReportDetailRequest)__));
		}
		/// <summary>
		/// UpgradeResearch forwards its request, and the reply comes from f.
		/// </summary>
		public void RegisterUpgradeResearchMock(Func<UpgradeResearchRequest,Task<UpgradeResearchResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("UpgradeResearch",__=>f((UpgradeResearchRequest)__));
		}
		/// <summary>
		/// GetSerialCodeCampaignDetail and SendSerialCode are registered separately.
		/// </summary>
		public void RegisterGetSerialCodeCampaignDetailMock(Func<GetSerialCodeCampaignDetailRequest,Task<GetSerialCodeCampaignDetailResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("GetSerialCodeCampaignDetail",__=>f((GetSerialCodeCampaignDetailRequest)__));
		}
		/// <summary>
		/// SendSerialCodeRequest is forwarded unchanged, with no checks on its contents here.
		/// </summary>
		public void RegisterSendSerialCodeMock(Func<SendSerialCodeRequest,Task<SendSerialCodeResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("SendSerialCode",__=>f((SendSerialCodeRequest)__));
		}
		/// <summary>
		/// BuyShopItem is separate from BuySkuItem and ForceBuySkuItem.
		/// </summary>
		public void RegisterBuyShopItemMock(Func<BuyShopItemRequest,Task<BuyShopItemResponse>> f){
			(_client as DummyApiClient)?.AddDummyLogic("BuyShopItem",__=>f((BuyShopItemRequest)__));
		}
		/// <summary>
		/// GetFieldBossComboBonus uses the null-conditional one-liner with a typed request.
		/// </summary>
		public void RegisterGetFieldBossComboBonusMock(Func<GetFieldBossComboBonusRequest, Task<GetFieldBossComboBonusResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("GetFieldBossComboBonus", arg => f((GetFieldBossComboBonusRequest)arg));
		}
		/// <summary>
		/// This is the last registration and has the same shape as the others: cast the argument,
		/// call f, and return its Task.
		/// </summary>
		public void RegisterSetGameOptionMock(Func<SetGameOptionRequest, Task<SetGameOptionResponse>> f)
		{
			(_client as DummyApiClient)?.AddDummyLogic("SetGameOption", arg => f((SetGameOptionRequest)arg));
		}
    }
}
