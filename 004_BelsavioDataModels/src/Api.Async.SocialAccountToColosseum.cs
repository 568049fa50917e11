/*
 * Routes each game server operation, from social account login and soldier management to policy
 * acceptance, polling and colosseum teleport sync, through the shared _client field. Each ...Async
 * method hands back the client's task directly, without awaiting it. A few operations also have a
 * Register...Mock method that plugs a caller's delegate into the client, but only when _client is
 * a DummyApiClient. Against any other client, registration silently does nothing. The Async
 * methods never consult these registrations themselves, so any mocked result has to come from
 * inside the dummy client.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels {
    public partial class Api : IApi,ILoginApi,IPortableAccountApi,ISocialAccountApi,IAdminToolsApi,IStartupApi,ColosseumApi,IAllianceApi,IAnnouncementApi,IApiVip,IBlacklistApi,IBookmarkApi,IChatApi,ICityApi,ICollaborationApi,ITorvatraPaymentApi,IFieldApi,IHeroApi,IInvitationApi,IItemApi,IJobApi,ILoginBonusApi,IMasterApi,IOptionApi,IPaymentApi,IPointShopApi,IProfileApi,IQuestApi,IRankingApi,IRankingEventApi,IReportApi,IResearchApi,ISerialCodeApi,IShopApi,ISoldierApi,IUpdateApi,IWarEventApi,IWorldApi,IDisposable {
        /// <summary>
        /// Uses a soft cast rather than a direct cast, so calling this on a non-dummy client is a
        /// no-op instead of an InvalidCastException. Nothing reports that the delegate was dropped.
        /// </summary>
        public void RegisterRegisterSocialAccountMock(Func<RegisterSocialAccountRequest, Task<RegisterSocialAccountResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            // The async lambda ignores tReq and tRes and casts req. A req of another type
            // therefore fails with InvalidCastException inside the returned task rather than at
            // this line. The string is passed to AddDummyLogic as the operation name for this
            // delegate.
            d.AddDummyLogic("RegisterSocialAccount",async (req,tReq,tRes)=>await f((RegisterSocialAccountRequest)req));
        }
        /// <summary>
        /// Returns the client's task unawaited, so faults and cancellation reach the caller exactly
        /// as the client produces them. arg, ct and progress pass through unchanged.
        /// </summary>
        public Task<RegisterSocialAccountResponse> RegisterSocialAccountAsync(RegisterSocialAccountRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.RegisterSocialAccount(arg,ct, progress);
        }
        /// <summary>
        /// Same soft-cast pattern as the RegisterSocialAccount mock, keyed by "LoginSocialAccount".
        /// </summary>
        public void RegisterLoginSocialAccountMock(Func<LoginSocialAccountRequest, Task<LoginSocialAccountResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("LoginSocialAccount",async (req,tReq,tRes)=>await f((LoginSocialAccountRequest)req));
        }
        public Task<LoginSocialAccountResponse> LoginSocialAccountAsync(LoginSocialAccountRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.LoginSocialAccount(arg,ct, progress);
        }
        /// <summary>
        /// The soldier and reinforcement calls have no mock hook here; they always go straight to
        /// whatever _client holds.
        /// </summary>
        public Task<CreateSoldierResponse> CreateSoldierAsync(CreateSoldierRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.CreateSoldier(arg,ct, progress);
        }
        public Task<DeleteSoldierResponse> DeleteSoldierAsync(DeleteSoldierRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.DeleteSoldier(arg,ct, progress);
        }
        public Task<HealSoldierResponse> HealSoldierAsync(HealSoldierRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.HealSoldier(arg,ct, progress);
        }
        public Task<GoBackReinforcementResponse> GoBackReinforcementAsync(GoBackReinforcementRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GoBackReinforcement(arg,ct, progress);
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
        public Task<GetGameSettingResponse> GetGameSettingAsync(GetGameSettingRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.GetGameSetting(arg,ct, progress);
        }
        public Task<LoginResponse> LoginAsync(LoginRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.Login(arg,ct, progress);
        }
        /// <summary>
        /// Takes no request object, so the client call receives only the token and progress
        /// reporter.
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
        /// Resolves to a Null value rather than a typed response object.
        /// </summary>
        public Task<Null> AcceptUserPolicyAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.AcceptUserPolicy(ct, progress);
        }
        public Task<RegisterUserResponse> RegisterUserAsync(RegisterUserRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.RegisterUser(arg,ct, progress);
        }
        public Task<InitializeHeroResponse> InitializeHeroAsync(InitializeHeroRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.InitializeHero(arg,ct, progress);
        }
        public Task<PollResponse> PollAsync(PollRequest arg,CancellationToken ct, IProgress<float> progress) {
            return _client.Poll(arg,ct, progress);
        }
        public Task<SynchronizeResponse> SynchronizeAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.Synchronize(ct, progress);
        }
        /// <summary>
        /// SynchronizeTime has no request type, so the mock delegate receives req cast to Null,
        /// matching the argument-less SynchronizeTimeAsync.
        /// </summary>
        public void RegisterSynchronizeTimeMock(Func<Null, Task<SynchronizeTimeResponse>> f) {
            var d = _client as DummyApiClient;
            if(d==null)return;
            d.AddDummyLogic("SynchronizeTime",async (req,tReq,tRes)=>await f((Null)req));
        }
        public Task<SynchronizeTimeResponse> SynchronizeTimeAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.SynchronizeTime(ct, progress);
        }
        public Task<UpdateWarEventResponse> UpdateWarEventAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.UpdateWarEvent(ct, progress);
        }
        public Task<GetWorldsResponse> GetWorldsAsync(CancellationToken ct, IProgress<float> progress) {
            return _client.GetWorlds(ct, progress);
        }
        /// <summary>
        /// The fully qualified type names change nothing. Behaviour matches the other mock
        /// registrations, including the silent return on a non-dummy client.
        /// </summary>
        public void RegisterSynchronizeColosseumTeleportMock(System.Func<SynchronizeColosseumTeleportRequest, System.Threading.Tasks.Task<SynchronizeColosseumTeleportResponse>> f) {
            var d = _client as DummyApiClient;
            if (d == null) return;
            d.AddDummyLogic("SynchronizeColosseumTeleport", async (req, tReq, tRes) => await f((SynchronizeColosseumTeleportRequest)req));
        }
        /// <summary>
        /// Forwards like the other wrappers. A mock registered above can affect this call only
        /// through the dummy client's own handling, since this method never looks at it.
        /// </summary>
        public System.Threading.Tasks.Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(SynchronizeColosseumTeleportRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress) {
            return _client.SynchronizeColosseumTeleport(arg, ct, progress);
        }
    }
}
