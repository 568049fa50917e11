using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels {
    public partial class Api : IApi,ILoginApi,IPortableAccountApi,ISocialAccountApi,IAdminToolsApi,IStartupApi,ColosseumApi,IAllianceApi,IAnnouncementApi,IApiVip,IBlacklistApi,IBookmarkApi,IChatApi,ICityApi,ICollaborationApi,ITorvatraPaymentApi,IFieldApi,IHeroApi,IInvitationApi,IItemApi,IJobApi,ILoginBonusApi,IMasterApi,IOptionApi,IPaymentApi,IPointShopApi,IProfileApi,IQuestApi,IRankingApi,IRankingEventApi,IReportApi,IResearchApi,ISerialCodeApi,IShopApi,ISoldierApi,IUpdateApi,IWarEventApi,IWorldApi,IDisposable {
        /// <summary>
        /// Registers a fake handler for "RegisterSocialAccount", but only when _client is a
        /// DummyApiClient. With a real client the call returns quietly and f is never stored, so
        /// registering a mock cannot change live traffic. The key string must equal the request
        /// name the dummy client looks up, or the handler will never run.
        /// </summary>
        public void RegisterRegisterSocialAccountMock(Func<RegisterSocialAccountRequest, Task<RegisterSocialAccountResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            // The request reaches the handler untyped, so it is cast back to
            // RegisterSocialAccountRequest. If the dummy client passes a different type under this
            // key, the cast throws InvalidCastException. The tReq and tRes arguments are ignored
            // here.
            d.AddDummyLogic("RegisterSocialAccount",async (req,tReq,tRes)=>await f((RegisterSocialAccountRequest)req));
        }
        /// <summary>
        /// Passes the call straight to _client along with the caller's token and progress sink. The
        /// returned task is not awaited here, so faults and cancellation reach the caller
        /// unchanged.
        /// </summary>
        public Task<RegisterSocialAccountResponse> RegisterSocialAccountAsync(RegisterSocialAccountRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.RegisterSocialAccount(arg,ct, progress);
        }
        public void RegisterLoginSocialAccountMock(Func<LoginSocialAccountRequest, Task<LoginSocialAccountResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("LoginSocialAccount",async (req,tReq,tRes)=>await f((LoginSocialAccountRequest)req));
        }
        public Task<LoginSocialAccountResponse> LoginSocialAccountAsync(LoginSocialAccountRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.LoginSocialAccount(arg,ct, progress);
        }
        public void RegisterCreateSoldierMock(Func<CreateSoldierRequest, Task<CreateSoldierResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("CreateSoldier",async (req,tReq,tRes)=>await f((CreateSoldierRequest)req));
        }
        public Task<CreateSoldierResponse> CreateSoldierAsync(CreateSoldierRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.CreateSoldier(arg,ct, progress);
        }
        public void RegisterDeleteSoldierMock(Func<DeleteSoldierRequest, Task<DeleteSoldierResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("DeleteSoldier",async (req,tReq,tRes)=>await f((DeleteSoldierRequest)req));
        }
        public Task<DeleteSoldierResponse> DeleteSoldierAsync(DeleteSoldierRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.DeleteSoldier(arg,ct, progress);
        }
        public void RegisterHealSoldierMock(Func<HealSoldierRequest, Task<HealSoldierResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("HealSoldier",async (req,tReq,tRes)=>await f((HealSoldierRequest)req));
        }
        public Task<HealSoldierResponse> HealSoldierAsync(HealSoldierRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.HealSoldier(arg,ct, progress);
        }
        public void RegisterGoBackReinforcementMock(Func<GoBackReinforcementRequest, Task<GoBackReinforcementResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GoBackReinforcement",async (req,tReq,tRes)=>await f((GoBackReinforcementRequest)req));
        }
        public Task<GoBackReinforcementResponse> GoBackReinforcementAsync(GoBackReinforcementRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GoBackReinforcement(arg,ct, progress);
        }
        public void RegisterGoBackCrystalCastleReinforcementMock(Func<GoBackCrystalCastleReinforcementRequest, Task<GoBackCrystalCastleReinforcementResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GoBackCrystalCastleReinforcement",async (req,tReq,tRes)=>await f((GoBackCrystalCastleReinforcementRequest)req));
        }
        public Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(GoBackCrystalCastleReinforcementRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GoBackCrystalCastleReinforcement(arg,ct, progress);
        }
        public void RegisterGetServerUrlMock(Func<GetServerUrlRequest, Task<GetServerUrlResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetServerUrl",async (req,tReq,tRes)=>await f((GetServerUrlRequest)req));
        }
        public Task<GetServerUrlResponse> GetServerUrlAsync(GetServerUrlRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GetServerUrl(arg,ct, progress);
        }
        public void RegisterGetGameSettingMock(Func<GetGameSettingRequest, Task<GetGameSettingResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetGameSetting",async (req,tReq,tRes)=>await f((GetGameSettingRequest)req));
        }
        public Task<GetGameSettingResponse> GetGameSettingAsync(GetGameSettingRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GetGameSetting(arg,ct, progress);
        }
        public void RegisterLoginMock(Func<LoginRequest, Task<LoginResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("Login",async (req,tReq,tRes)=>await f((LoginRequest)req));
        }
        public Task<LoginResponse> LoginAsync(LoginRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.Login(arg,ct, progress);
        }
        /// <summary>
        /// A call without a body still gets a mock, keyed on "GetLoginData". The handler's argument
        /// is whatever the dummy client supplies, cast to Null.
        /// </summary>
        public void RegisterGetLoginDataMock(Func<Null, Task<GetLoginDataResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetLoginData",async (req,tReq,tRes)=>await f((Null)req));
        }
        /// <summary>
        /// No request object is passed, so _client.GetLoginData takes only the token and progress
        /// sink.
        /// </summary>
        public Task<GetLoginDataResponse> GetLoginDataAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.GetLoginData(ct, progress);
        }
        public void RegisterGetUserPolicyMock(Func<GetUserPolicyRequest, Task<GetUserPolicyResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetUserPolicy",async (req,tReq,tRes)=>await f((GetUserPolicyRequest)req));
        }
        public Task<GetUserPolicyResponse> GetUserPolicyAsync(GetUserPolicyRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GetUserPolicy(arg,ct, progress);
        }
        /// <summary>
        /// Both sides use Null, so a handler for "AcceptUserPolicy" has only a Task to complete and
        /// no payload to return.
        /// </summary>
        public void RegisterAcceptUserPolicyMock(Func<Null, Task<Null>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("AcceptUserPolicy",async (req,tReq,tRes)=>await f((Null)req));
        }
        public Task<Null> AcceptUserPolicyAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.AcceptUserPolicy(ct, progress);
        }
        public void RegisterRegisterUserMock(Func<RegisterUserRequest, Task<RegisterUserResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("RegisterUser",async (req,tReq,tRes)=>await f((RegisterUserRequest)req));
        }
        public Task<RegisterUserResponse> RegisterUserAsync(RegisterUserRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.RegisterUser(arg,ct, progress);
        }
        public void RegisterInitializeHeroMock(Func<InitializeHeroRequest, Task<InitializeHeroResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("InitializeHero",async (req,tReq,tRes)=>await f((InitializeHeroRequest)req));
        }
        public Task<InitializeHeroResponse> InitializeHeroAsync(InitializeHeroRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.InitializeHero(arg,ct, progress);
        }
        /// <summary>
        /// The handler registered for "Poll" replaces the service whenever the dummy client is in
        /// use, so it decides what each poll sees.
        /// </summary>
        public void RegisterPollMock(Func<PollRequest, Task<PollResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("Poll",async (req,tReq,tRes)=>await f((PollRequest)req));
        }
        public Task<PollResponse> PollAsync(PollRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.Poll(arg,ct, progress);
        }
        /// <summary>
        /// This mock and the one for "SynchronizeTime" are stored under separate keys. Registering
        /// one does not cover the other.
        /// </summary>
        public void RegisterSynchronizeMock(Func<Null, Task<SynchronizeResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("Synchronize",async (req,tReq,tRes)=>await f((Null)req));
        }
        public Task<SynchronizeResponse> SynchronizeAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.Synchronize(ct, progress);
        }
        public void RegisterSynchronizeTimeMock(Func<Null, Task<SynchronizeTimeResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("SynchronizeTime",async (req,tReq,tRes)=>await f((Null)req));
        }
        public Task<SynchronizeTimeResponse> SynchronizeTimeAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.SynchronizeTime(ct, progress);
        }
        public void RegisterUpdateWarEventMock(Func<Null, Task<UpdateWarEventResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("UpdateWarEvent",async (req,tReq,tRes)=>await f((Null)req));
        }
        public Task<UpdateWarEventResponse> UpdateWarEventAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.UpdateWarEvent(ct, progress);
        }
        public void RegisterGetWorldsMock(Func<Null, Task<GetWorldsResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("GetWorlds",async (req,tReq,tRes)=>await f((Null)req));
        }
        public Task<GetWorldsResponse> GetWorldsAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.GetWorlds(ct, progress);
        }
        /// <summary>
        /// Follows the same pattern as the others, written with fully qualified System types. It
        /// takes effect only with a DummyApiClient, and the cast works only if the request is a
        /// SynchronizeColosseumTeleportRequest.
        /// </summary>
        public void RegisterSynchronizeColosseumTeleportMock(System.Func<SynchronizeColosseumTeleportRequest, System.Threading.Tasks.Task<SynchronizeColosseumTeleportResponse>> f) {
            var d = _client as DummyApiClient;
            if (d == null) return;
            d.AddDummyLogic("SynchronizeColosseumTeleport", async (req, tReq, tRes) => await f((SynchronizeColosseumTeleportRequest)req));
        }
        /// <summary>
        /// Passes arg, ct and progress to _client.SynchronizeColosseumTeleport unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(SynchronizeColosseumTeleportRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            return _client.SynchronizeColosseumTeleport(arg, ct, progress);
        }
    }
}
