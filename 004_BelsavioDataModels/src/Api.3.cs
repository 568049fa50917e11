using System;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api:  IApi,ILoginApi,IPortableAccountApi,ISocialAccountApi,IAdminToolsApi,IStartupApi,ColosseumApi,IAllianceApi,IAnnouncementApi,IApiVip,IBlacklistApi,IBookmarkApi,IChatApi,ICityApi,ICollaborationApi,ITorvatraPaymentApi,IFieldApi,IHeroApi,IInvitationApi,IItemApi,IJobApi,ILoginBonusApi,IMasterApi,IOptionApi,IPaymentApi,IPointShopApi,IProfileApi,IQuestApi,IRankingApi,IRankingEventApi,IReportApi,IResearchApi,ISerialCodeApi,IShopApi,ISoldierApi,IUpdateApi,IWarEventApi,IWorldApi,IDisposable
    {
        public void RegisterGetFulfillResultMock(Func<GetFulfillResultRequest, Task<GetFulfillResultResponse>> f)
        {
            // The "as" cast yields null rather than throwing for any other client type, which is
            // what lets the same method be called safely in non-test setups.
            var d = _client as DummyApiClient;
            if(d == null) return;
            // The key string must match the call name the client dispatches on exactly; a typo
            // silently leaves the call unmocked. The isAsync flag is ignored, so the handler runs
            // the same for both call styles.
            d.AddDummyLogic("GetFulfillResult", (req, isAsync) =>
            {
                // The hard cast throws InvalidCastException if the client passes a request object
                // of another type under this key, so each key must stay paired with its own
                // request type.
                var r = f((GetFulfillResultRequest)req);
                // The task is handed back as is, so whatever f returns (including a faulted task)
                // is what the caller receives.
                return r;
            });
        }

        public void RegisterGetFieldDetailsMock(Func<GetFieldDetailsRequest, Task<GetFieldDetailsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldDetails", (req, isAsync) =>
            {
                var r = f((GetFieldDetailsRequest)req);
                return r;
            });
        }

        public void RegisterMarchMock(Func<MarchRequest, Task<MarchResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("March", (req, isAsync) =>
            {
                var r = f((MarchRequest)req);
                return r;
            });
        }

        public void RegisterMarchFieldBossMock(Func<MarchFieldBossRequest, Task<MarchFieldBossResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("MarchFieldBoss", (req, isAsync) =>
            {
                var r = f((MarchFieldBossRequest)req);
                return r;
            });
        }

        public void RegisterScoutMock(Func<ScoutRequest, Task<ScoutResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("Scout", (req, isAsync) =>
            {
                var r = f((ScoutRequest)req);
                return r;
            });
        }

        public void RegisterGetFieldBossAdditionalInfoMock(Func<GetFieldBossAdditionalInfoRequest, Task<GetFieldBossAdditionalInfoResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldBossAdditionalInfo", (req, isAsync) =>
            {
                var r = f((GetFieldBossAdditionalInfoRequest)req);
                return r;
            });
        }

        public void RegisterGetFieldBossAttackRankingsMock(Func<GetFieldBossAttackRankingsRequest, Task<GetFieldBossAttackRankingsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldBossAttackRankings", (req, isAsync) =>
            {
                var r = f((GetFieldBossAttackRankingsRequest)req);
                return r;
            });
        }

        /// <summary>
        /// This call has no response body, so the handler returns Task&lt;System.Null&gt;; a test
        /// handler should complete the task rather than return null itself.
        /// </summary>
        public void RegisterRequestFieldBossHelpMock(Func<RequestFieldBossHelpRequest, Task<System.Null>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("RequestFieldBossHelp", (req, isAsync) =>
            {
                var r = f((RequestFieldBossHelpRequest)req);
                return r;
            });
        }

        public void RegisterGetFieldServerUrlMock(Func<GetFieldServerUrlRequest, Task<GetFieldServerUrlResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldServerUrl", (req, isAsync) =>
            {
                var r = f((GetFieldServerUrlRequest)req);
                return r;
            });
        }

        public void RegisterUpgradeSkillMock(Func<UpgradeSkillRequest, Task<UpgradeSkillResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("UpgradeSkill", (req, isAsync) =>
            {
                var r = f((UpgradeSkillRequest)req);
                return r;
            });
        }

        public void RegisterAddEquipmentMock(Func<AddEquipmentRequest, Task<AddEquipmentResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("AddEquipment", (req, isAsync) =>
            {
                var r = f((AddEquipmentRequest)req);
                return r;
            });
        }

        public void RegisterRemoveEquipmentFromMock(Func<RemoveEquipmentFromRequest, Task<RemoveEquipmentFromResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("RemoveEquipmentFrom", (req, isAsync) =>
            {
                var r = f((RemoveEquipmentFromRequest)req);
                return r;
            });
        }

        public void RegisterChangeEquipmentSuiteMock(Func<ChangeEquipmentSuiteRequest, Task<ChangeEquipmentSuiteResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ChangeEquipmentSuite", (req, isAsync) =>
            {
                var r = f((ChangeEquipmentSuiteRequest)req);
                return r;
            });
        }

        public void RegisterRemoveEquipmentMock(Func<RemoveEquipmentRequest, Task<RemoveEquipmentResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("RemoveEquipment", (req, isAsync) =>
            {
                var r = f((RemoveEquipmentRequest)req);
                return r;
            });
        }

        public void RegisterAddEnhancerMock(Func<AddEnhancerRequest, Task<AddEnhancerResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("AddEnhancer", (req, isAsync) =>
            {
                var r = f((AddEnhancerRequest)req);
                return r;
            });
        }

        public void RegisterGetFriendshipPointStoryOutlinesMock(Func<GetFriendshipPointStoryOutlinesRequest, Task<GetFriendshipPointStoryOutlinesResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStoryOutlines", (req, isAsync) =>
            {
                var r = f((GetFriendshipPointStoryOutlinesRequest)req);
                return r;
            });
        }

        public void RegisterGetFriendshipPointStoryDramaMock(Func<GetFriendshipPointStoryDramaRequest, Task<GetFriendshipPointStoryDramaResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStoryDrama", (req, isAsync) =>
            {
                var r = f((GetFriendshipPointStoryDramaRequest)req);
                return r;
            });
        }

        public void RegisterReadFriendshipPointStoryMock(Func<ReadFriendshipPointStoryRequest, Task<ReadFriendshipPointStoryResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ReadFriendshipPointStory", (req, isAsync) =>
            {
                var r = f((ReadFriendshipPointStoryRequest)req);
                return r;
            });
        }

        public void RegisterGetFriendshipPointStorySummaryMock(Func<GetFriendshipPointStorySummaryRequest, Task<GetFriendshipPointStorySummaryResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStorySummary", (req, isAsync) =>
            {
                var r = f((GetFriendshipPointStorySummaryRequest)req);
                return r;
            });
        }

        /// <summary>
        /// This call takes no request body. The handler is always invoked with null, whatever the
        /// client passes, so f must not read its argument.
        /// </summary>
        public void RegisterGetFriendshipPointStoryUnreadIdsMock(Func<System.Null, Task<GetFriendshipPointStoryUnreadIdsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFriendshipPointStoryUnreadIds", (req, isAsync) =>
            {
                // The incoming req is discarded on purpose; casting it would be meaningless for a
                // bodiless call.
                var r = f(null);
                return r;
            });
        }

        /// <summary>
        /// Same bodiless pattern as above: f always receives null.
        /// </summary>
        public void RegisterReadValiantLevelUpSummaryMock(Func<System.Null, Task<ReadValiantLevelUpSummaryResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ReadValiantLevelUpSummary", (req, isAsync) =>
            {
                var r = f(null);
                return r;
            });
        }

        /// <summary>
        /// Registering a second handler under the same key depends on how AddDummyLogic treats
        /// duplicates, so tests should register each call once per client.
        /// </summary>
        public void RegisterChangeHeroMock(Func<ChangeHeroRequest, Task<ChangeHeroResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("ChangeHero", (req, isAsync) =>
            {
                var r = f((ChangeHeroRequest)req);
                return r;
            });
        }

        /// <summary>
        /// Same bodiless pattern: the request is ignored and f receives null.
        /// </summary>
        public void RegisterGetUnlockedValiantTemplateIdsMock(Func<System.Null, Task<GetUnlockedValiantTemplateIdsResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetUnlockedValiantTemplateIds", (req, isAsync) =>
            {
                var r = f(null);
                return r;
            });
        }
    }
}
