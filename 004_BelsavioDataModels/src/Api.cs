/*
 * Wraps an ApiClientBase and exposes its game endpoints through one class that implements many
 * per-feature interfaces, so each remote call is seen as a pair of notifications. Each endpoint
 * method follows the same path: it publishes the method name and request on Requested, awaits the
 * matching client call, passes the response through OnResponse, and returns that response
 * unchanged. OnResponse first lets a response that carries a base URL retarget an ApiClient, then
 * publishes on Responded. The Register...Mock methods install substitute handlers keyed by the
 * same method names, but only when the wrapped client is a DummyApiClient. Dispose tears down the
 * two subjects, so endpoints should not be called after it.
 */
using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api :
        Belsavio.Client.DataModels.IApi,
        Belsavio.Client.DataModels.ILoginApi,
        Belsavio.Client.DataModels.IPortableAccountApi,
        Belsavio.Client.DataModels.ISocialAccountApi,
        Belsavio.Client.DataModels.IAdminToolsApi,
        Belsavio.Client.DataModels.IStartupApi,
        Belsavio.Client.DataModels.ColosseumApi,
        Belsavio.Client.DataModels.IAllianceApi,
        Belsavio.Client.DataModels.IAnnouncementApi,
        Belsavio.Client.DataModels.IApiVip,
        Belsavio.Client.DataModels.IBlacklistApi,
        Belsavio.Client.DataModels.IBookmarkApi,
        Belsavio.Client.DataModels.IChatApi,
        Belsavio.Client.DataModels.ICityApi,
        Belsavio.Client.DataModels.ICollaborationApi,
        Belsavio.Client.DataModels.ITorvatraPaymentApi,
        Belsavio.Client.DataModels.IFieldApi,
        Belsavio.Client.DataModels.IHeroApi,
        Belsavio.Client.DataModels.IInvitationApi,
        Belsavio.Client.DataModels.IItemApi,
        Belsavio.Client.DataModels.IJobApi,
        Belsavio.Client.DataModels.ILoginBonusApi,
        Belsavio.Client.DataModels.IMasterApi,
        Belsavio.Client.DataModels.IOptionApi,
        Belsavio.Client.DataModels.IPaymentApi,
        Belsavio.Client.DataModels.IPointShopApi,
        Belsavio.Client.DataModels.IProfileApi,
        Belsavio.Client.DataModels.IQuestApi,
        Belsavio.Client.DataModels.IRankingApi,
        Belsavio.Client.DataModels.IRankingEventApi,
        Belsavio.Client.DataModels.IReportApi,
        Belsavio.Client.DataModels.IResearchApi,
        Belsavio.Client.DataModels.ISerialCodeApi,
        Belsavio.Client.DataModels.IShopApi,
        Belsavio.Client.DataModels.ISoldierApi,
        Belsavio.Client.DataModels.IUpdateApi,
        Belsavio.Client.DataModels.IWarEventApi,
        Belsavio.Client.DataModels.IWorldApi,
        System.IDisposable
    {
        // The wrapped client. Its runtime type decides behaviour: base-URL updates apply only to
        // an ApiClient, and mock registration applies only to a DummyApiClient.
        readonly GeneratedCommon.Api.ApiClientBase _client;
        readonly SemaphoreSlim _lock;

        // Subjects behind Requested and Responded. OnNext runs subscribers synchronously on the
        // calling thread, so a slow or throwing subscriber delays or fails the endpoint call that
        // published to it.
        Subject<MessageEventArgs> _Requested = new Subject<MessageEventArgs>();
        Subject<MessageEventArgs> _Responded = new Subject<MessageEventArgs>();

        // The client is stored without a null check. A null client fails only later, with a
        // NullReferenceException on the first endpoint call, while mock registration with it
        // returns early.
        public Api(GeneratedCommon.Api.ApiClientBase client, SemaphoreSlim semaphoreSlim = null)
        {
            _client = client;
            // A caller-supplied semaphore lets several wrappers share one gate. Otherwise each
            // instance gets its own semaphore with a single slot, so it has at most one holder at
            // a time.
            _lock = semaphoreSlim ?? new SemaphoreSlim(1);
        }

        // Exposes the wrapped instance itself, not a copy, so state changed through it, such as a
        // base URL set by UpdateBaseUrl, is the state every endpoint then uses.
        public GeneratedCommon.Api.ApiClientBase Client => _client;

        public IObservable<MessageEventArgs> Requested => _Requested;
        // Called before the client call starts, so subscribers see the request even when the call
        // later throws or is cancelled. In those cases no matching Responded event follows, and
        // any code that pairs requests with responses by name must allow for that.
        void OnRequest(string methodName, object req)
        {
            _Requested.OnNext(new MessageEventArgs(methodName, req));
        }

        public IObservable<MessageEventArgs> Responded => _Responded;
        // The order matters here: the base URL is updated before subscribers are notified. A
        // subscriber that starts another call from its handler therefore already reaches the new
        // address.
        void OnResponse(string methodName, object res)
        {
            UpdateBaseUrl( res );
            _Responded.OnNext(new MessageEventArgs(methodName, res));
        }

        void UpdateBaseUrl(object res)
        {
            // Only a concrete ApiClient can be retargeted. A DummyApiClient or another
            // ApiClientBase type skips the update, and so does a null response, because the
            // as-cast yields null.
            var c = _client as GeneratedCommon.Api.ApiClient;
            if( c != null ){
                var br = res as GeneratedCommon.IBaseUrlResponse;
                // A response that implements IBaseUrlResponse but leaves BaseUrl null keeps the
                // current address. Any non-null value is passed to SetBaseUrl as it is and applies
                // to every later call made through this client.
                if (br != null && br.BaseUrl != null) {
                    c.SetBaseUrl (br.BaseUrl);
                }
            }
        }

        // Only the subjects are disposed; the wrapped client and the semaphore, even one created
        // in the constructor, are left alone. Subscribers receive no OnCompleted. A later endpoint
        // call would publish to a disposed subject, which Rx rejects with ObjectDisposedException.
        public void Dispose()
        {
            _Requested.Dispose();
            _Responded.Dispose();
        }

        // With any client other than a DummyApiClient this returns without doing anything: the
        // registration is silently dropped and f is never invoked.
        public void RegisterSynchronizeColosseumTeleportMock(Func<SynchronizeColosseumTeleportRequest, Task<SynchronizeColosseumTeleportResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            // The handler ignores its first parameter and casts the boxed argument back to the
            // request type before calling f. The key string is the same one the matching endpoint
            // passes to OnRequest and OnResponse.
            c.AddDummyLogic(
                "SynchronizeColosseumTeleport",
                (m, a) => f( (SynchronizeColosseumTeleportRequest)a )
            );
        }
        
        // This is the standard endpoint shape. ct and progress go straight to the client, and
        // nothing here checks cancellation itself. A cancelled call therefore surfaces only as
        // whatever the client throws, after Requested has fired and with no Responded event.
        public async Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(SynchronizeColosseumTeleportRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("SynchronizeColosseumTeleport", arg);
            // The awaited result is the exact object that is returned, and OnResponse sees it
            // before the caller does. A subscriber that mutates it changes what the caller
            // receives.
            var res = await _client.SynchronizeColosseumTeleportAsync(arg, ct, progress);
            OnResponse("SynchronizeColosseumTeleport", res);
            return res;
        }

        // Same pattern as the teleport-synchronize mock: it is a no-op unless the client is a
        // DummyApiClient, and the handler is keyed by "CancelColosseumTeleport".
        public void RegisterCancelColosseumTeleportMock(Func<CancelColosseumTeleportRequest, Task<CancelColosseumTeleportResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "CancelColosseumTeleport",
                (m, a) => f( (CancelColosseumTeleportRequest)a )
            );
        }
        
        public async Task<CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(CancelColosseumTeleportRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("CancelColosseumTeleport", arg);
            var res = await _client.CancelColosseumTeleportAsync(arg, ct, progress);
            OnResponse("CancelColosseumTeleport", res);
            return res;
        }

        public void RegisterReturnFromColosseumMock(Func<Null, Task<ReturnFromColosseumResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "ReturnFromColosseum",
                (m, a) => f( (Null)a )
            );
        }
        
        public async Task<ReturnFromColosseumResponse> ReturnFromColosseumAsync(CancellationToken ct, IProgress<float> progress)
        {
            // Parameterless endpoints publish a null request object, so Requested subscribers must
            // handle a null payload alongside the typed requests of other endpoints.
            OnRequest("ReturnFromColosseum", null);
            var res = await _client.ReturnFromColosseumAsync(ct, progress);
            OnResponse("ReturnFromColosseum", res);
            return res;
        }

        public void RegisterGetForceLoginUserMock(Func<GetForceLoginUserRequest, Task<GetForceLoginUserResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetForceLoginUser",
                (m, a) => f( (GetForceLoginUserRequest)a )
            );
        }
        
        public async Task<GetForceLoginUserResponse> GetForceLoginUserAsync(GetForceLoginUserRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetForceLoginUser", arg);
            var res = await _client.GetForceLoginUserAsync(arg, ct, progress);
            OnResponse("GetForceLoginUser", res);
            return res;
        }

        public void RegisterForceLoginMock(Func<ForceLoginRequest, Task<ForceLoginResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "ForceLogin",
                (m, a) => f( (ForceLoginRequest)a )
            );
        }
        
        // Like every endpoint, this one does not inspect the response beyond OnResponse's BaseUrl
        // check. Whatever the client returns is published and handed back.
        public async Task<ForceLoginResponse> ForceLoginAsync(ForceLoginRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("ForceLogin", arg);
            var res = await _client.ForceLoginAsync(arg, ct, progress);
            OnResponse("ForceLogin", res);
            return res;
        }

        
        // The Null result also goes through OnResponse, so it reaches UpdateBaseUrl and Responded
        // like any other response. The as-cast decides whether it carries a base URL.
        public async Task<Null> LogUnexpectedExceptionAsync(LogUnexpectedExceptionRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("LogUnexpectedException", arg);
            var res = await _client.LogUnexpectedExceptionAsync(arg, ct, progress);
            OnResponse("LogUnexpectedException", res);
            return res;
        }

        
        public async Task<ForceBuySkuItemResponse> ForceBuySkuItemAsync(ForceBuySkuItemRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("ForceBuySkuItem", arg);
            var res = await _client.ForceBuySkuItemAsync(arg, ct, progress);
            OnResponse("ForceBuySkuItem", res);
            return res;
        }

        public void RegisterPromoteRallyAttackMock(Func<PromoteRallyAttackRequest, Task<PromoteRallyAttackResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "PromoteRallyAttack",
                (m, a) => f( (PromoteRallyAttackRequest)a )
            );
        }
        
        // If a DummyApiClient has a handler registered through RegisterPromoteRallyAttackMock,
        // both this method and that handler use the name "PromoteRallyAttack". Renaming one string
        // without the other breaks the pairing.
        public async Task<PromoteRallyAttackResponse> PromoteRallyAttackAsync(PromoteRallyAttackRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("PromoteRallyAttack", arg);
            var res = await _client.PromoteRallyAttackAsync(arg, ct, progress);
            OnResponse("PromoteRallyAttack", res);
            return res;
        }

        public void RegisterJoinRallyAttackMock(Func<JoinRallyAttackRequest, Task<JoinRallyAttackResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "JoinRallyAttack",
                (m, a) => f( (JoinRallyAttackRequest)a )
            );
        }
        
        public async Task<JoinRallyAttackResponse> JoinRallyAttackAsync(JoinRallyAttackRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("JoinRallyAttack", arg);
            var res = await _client.JoinRallyAttackAsync(arg, ct, progress);
            OnResponse("JoinRallyAttack", res);
            return res;
        }

        public void RegisterGetSentRallyAttackDetailMock(Func<GetSentRallyAttackDetailRequest, Task<GetSentRallyAttackDetailResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetSentRallyAttackDetail",
                (m, a) => f( (GetSentRallyAttackDetailRequest)a )
            );
        }
        
        public async Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetailAsync(GetSentRallyAttackDetailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetSentRallyAttackDetail", arg);
            var res = await _client.GetSentRallyAttackDetailAsync(arg, ct, progress);
            OnResponse("GetSentRallyAttackDetail", res);
            return res;
        }

        public void RegisterGetReceivedRallyAttackDetailMock(Func<GetReceivedRallyAttackDetailRequest, Task<GetReceivedRallyAttackDetailResponse>> f)
        {
            var c = _client as GeneratedCommon.Api.DummyApiClient;
            if( c == null ) return;
            c.AddDummyLogic(
                "GetReceivedRallyAttackDetail",
                (m, a) => f( (GetReceivedRallyAttackDetailRequest)a )
            );
        }
        
        public async Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(GetReceivedRallyAttackDetailRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetReceivedRallyAttackDetail", arg);
            var res = await _client.GetReceivedRallyAttackDetailAsync(arg, ct, progress);
            OnResponse("GetReceivedRallyAttackDetail", res);
            return res;
        }

        
        // Only the BaseUrl of the response is looked at here. Any success or failure information
        // inside it is left for the caller to interpret.
        public async Task<CreateAllianceResponse> CreateAllianceAsync(CreateAllianceRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("CreateAlliance", arg);
            var res = await _client.CreateAllianceAsync(arg, ct, progress);
            OnResponse("CreateAlliance", res);
            return res;
        }

        
        public async Task<LeaveAllianceResponse> LeaveAllianceAsync(LeaveAllianceRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("LeaveAlliance", arg);
            var res = await _client.LeaveAllianceAsync(arg, ct, progress);
            OnResponse("LeaveAlliance", res);
            return res;
        }

        
        public async Task<RequestJoinAllianceResponse> RequestJoinAllianceAsync(RequestJoinAllianceRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("RequestJoinAlliance", arg);
            var res = await _client.RequestJoinAllianceAsync(arg, ct, progress);
            OnResponse("RequestJoinAlliance", res);
            return res;
        }

        
        public async Task<Null> CancelAllianceJoinRequestAsync(CancelAllianceJoinRequestRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("CancelAllianceJoinRequest", arg);
            var res = await _client.CancelAllianceJoinRequestAsync(arg, ct, progress);
            OnResponse("CancelAllianceJoinRequest", res);
            return res;
        }

        
        // The name published on Requested is the method name without the Async suffix, for example
        // "GetAllianceJoinRequest" for GetAllianceJoinRequestAsync. The same string tags the
        // response.
        public async Task<GetAllianceJoinRequestResponse> GetAllianceJoinRequestAsync(CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetAllianceJoinRequest", null);
            var res = await _client.GetAllianceJoinRequestAsync(ct, progress);
            OnResponse("GetAllianceJoinRequest", res);
            return res;
        }

        
        public async Task<ReceiveAllianceHelpResponse> ReceiveAllianceHelpAsync(CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("ReceiveAllianceHelp", null);
            var res = await _client.ReceiveAllianceHelpAsync(ct, progress);
            OnResponse("ReceiveAllianceHelp", res);
            return res;
        }

        
        public async Task<GetAllianceHelpRequestsResponse> GetAllianceHelpRequestsAsync(CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetAllianceHelpRequests", null);
            var res = await _client.GetAllianceHelpRequestsAsync(ct, progress);
            OnResponse("GetAllianceHelpRequests", res);
            return res;
        }

        
        public async Task<GetFieldBossHelpRequestsResponse> GetFieldBossHelpRequestsAsync(CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetFieldBossHelpRequests", null);
            var res = await _client.GetFieldBossHelpRequestsAsync(ct, progress);
            OnResponse("GetFieldBossHelpRequests", res);
            return res;
        }

        
        public async Task<GetRecommendedAllianceResponse> GetRecommendedAllianceAsync(CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("GetRecommendedAlliance", null);
            var res = await _client.GetRecommendedAllianceAsync(ct, progress);
            OnResponse("GetRecommendedAlliance", res);
            return res;
        }

        
        // Search results pass through OnResponse like any other reply. If the response type
        // carries a BaseUrl, even a search can move the client to a new base URL for all later
        // calls.
        public async Task<SearchAllianceResponse> SearchAllianceAsync(SearchAllianceRequest arg, CancellationToken ct, IProgress<float> progress)
        {
            OnRequest("SearchAlliance", arg);
            var res = await _client.SearchAllianceAsync(arg, ct, progress);
            OnResponse("SearchAlliance", res);
            return res;
        }

    }
}
