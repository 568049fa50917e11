/*
 * Implements the alliance endpoints as pairs of members on the shared Api class. Each Register
 * method stores a handler in requestMap under a string key, so an incoming request can be routed
 * to code supplied by the caller. Each underscore method sends the request to the server itself:
 * it raises OnRequest, waits on the shared _lock, posts to a fixed path through _client, then
 * releases the lock and raises OnResponse. Because every call in this file waits on the same
 * _lock, they run one at a time.
 */
using GraphTool;
using Belsavio;
using UniRx;
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.DataModels
{
    // Warning: auto generated
    public partial class Api: IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        /// <summary>
        /// The key is the request type's name, for example "AdministerAllianceRequest". The stored
        /// lambda ignores tReq and tRes and casts the untyped req to the request type. A request of
        /// another type throws InvalidCastException when the handler is invoked, while a null req
        /// passes through as null.
        /// </summary>
        public void RegisterAdministerAlliance(Func<AdministerAllianceRequest, Task<AdministerAllianceResponse>> f)
        {
            // AdministerAlliance
            requestMap.Add(typeof(AdministerAllianceRequest).Name, async (req, tReq, tRes) =>
            {
                return await f.Invoke((AdministerAllianceRequest)req);
            });
        }
        /// <summary>
        /// If the lock wait is cancelled or the post throws, the exception propagates to the caller
        /// after the finally block has run. On success, the deserialized response from _client is
        /// returned.
        /// </summary>
        public async Task<AdministerAllianceResponse> _administerAlliance(AdministerAllianceRequest arg, CancellationToken ct = new CancellationToken(), IProgress<float> progress = default(IProgress<float>))
        {
            // OnRequest fires before the lock wait, so it is raised even for a call that is
            // cancelled while queued behind another request.
            OnRequest(nameof(AdministerAlliance), arg);
            AdministerAllianceResponse ret = null;
            var lockTaken = false;
            try
            {
                // The flag is set only after the wait completes. If ct cancels the wait, lockTaken
                // stays false and the finally block skips the release.
                await _lock.WaitAsync(ct);
                lockTaken = true;
                // The endpoint name is passed alongside the path. ConfigureAwait(false) lets the
                // release and OnResponse run on a thread other than the caller's context.
                ret = await _client.Post<AdministerAllianceRequest, AdministerAllianceResponse>(nameof(AdministerAlliance), "/Alliance/administerAlliance", arg, progress: progress, ct: ct).ConfigureAwait(false);
            }
            finally
            {
                // Release only when this call took the lock, so a cancelled wait that never took
                // the lock does not free a lock held by another call.
                if (lockTaken) _lock.Release();
                // Called on every exit path. If the wait or the post failed, it receives null, so
                // OnResponse handlers must accept a null response.
                OnResponse(nameof(AdministerAlliance), ret);
            }
            return ret;
        }
        public void RegisterGetAllianceMemorialTitles(Func<GetAllianceMemorialTitlesRequest, Task<GetAllianceMemorialTitlesResponse>> f)
        {
            // GetAllianceMemorialTitles
            requestMap.Add(typeof(GetAllianceMemorialTitlesRequest).Name, async (req, tReq, tRes) =>
            {
                return await f.Invoke((GetAllianceMemorialTitlesRequest)req);
            });
        }
        public async Task<GetAllianceMemorialTitlesResponse> _getAllianceMemorialTitles(GetAllianceMemorialTitlesRequest arg, CancellationToken ct = new CancellationToken(), IProgress<float> progress = default(IProgress<float>))
        {
            OnRequest(nameof(GetAllianceMemorialTitles), arg);
            GetAllianceMemorialTitlesResponse ret = null;
            var lockTaken = false;
            try
            {
                await _lock.WaitAsync(ct);
                lockTaken = true;
                ret = await _client.Post<GetAllianceMemorialTitlesRequest, GetAllianceMemorialTitlesResponse>(nameof(GetAllianceMemorialTitles), "/Alliance/getAllianceMemorialTitles", arg, progress: progress, ct: ct).ConfigureAwait(false);
            }
            finally
            {
                if (lockTaken) _lock.Release();
                OnResponse(nameof(GetAllianceMemorialTitles), ret);
            }
            return ret;
        }
        /// <summary>
        /// The key is the endpoint name, not typeof(Null).Name. With the type name, this endpoint
        /// and GetCrystalCastleReinforcementInfo would both register under the same key.
        /// </summary>
        public void RegisterGetAvailableAllianceIcons(Func<Null, Task<GetAvailableAllianceIconsResponse>> f)
        {
            // GetAvailableAllianceIcons
            requestMap.Add(nameof(GetAvailableAllianceIcons), async (req, tReq, tRes) =>
            {
                return await f.Invoke((Null)req);
            });
        }
        /// <summary>
        /// This endpoint takes no request argument, so OnRequest receives null.
        /// </summary>
        public async Task<GetAvailableAllianceIconsResponse> _getAvailableAllianceIcons(CancellationToken ct = new CancellationToken(), IProgress<float> progress = default(IProgress<float>))
        {
            OnRequest(nameof(GetAvailableAllianceIcons), null);
            GetAvailableAllianceIconsResponse ret = null;
            var lockTaken = false;
            try
            {
                await _lock.WaitAsync(ct);
                lockTaken = true;
                // A null body is posted, typed as Null.
                ret = await _client.Post<Null, GetAvailableAllianceIconsResponse>(nameof(GetAvailableAllianceIcons), "/Alliance/getAvailableAllianceIcons", null, progress: progress, ct: ct).ConfigureAwait(false);
            }
            finally
            {
                if (lockTaken) _lock.Release();
                OnResponse(nameof(GetAvailableAllianceIcons), ret);
            }
            return ret;
        }
        public void RegisterGetReinforcementInfo(Func<GetReinforcementInfoRequest, Task<GetReinforcementInfoResponse>> f)
        {
            // GetReinforcementInfo
            requestMap.Add(typeof(GetReinforcementInfoRequest).Name, async (req, tReq, tRes) =>
            {
                return await f.Invoke((GetReinforcementInfoRequest)req);
            });
        }
        public async Task<GetReinforcementInfoResponse> _getReinforcementInfo(GetReinforcementInfoRequest arg, CancellationToken ct = new CancellationToken(), IProgress<float> progress = default(IProgress<float>))
        {
            OnRequest(nameof(GetReinforcementInfo), arg);
            GetReinforcementInfoResponse ret = null;
            var lockTaken = false;
            try
            {
                await _lock.WaitAsync(ct);
                lockTaken = true;
                ret = await _client.Post<GetReinforcementInfoRequest, GetReinforcementInfoResponse>(nameof(GetReinforcementInfo), "/Alliance/getReinforcementInfo", arg, progress: progress, ct: ct).ConfigureAwait(false);
            }
            finally
            {
                if (lockTaken) _lock.Release();
                OnResponse(nameof(GetReinforcementInfo), ret);
            }
            return ret;
        }
        /// <summary>
        /// Like the other Null-argument endpoint, this one is keyed by its endpoint name. A handler
        /// registered here receives req cast to Null.
        /// </summary>
        public void RegisterGetCrystalCastleReinforcementInfo(Func<Null, Task<GetCrystalCastleReinforcementInfoResponse>> f)
        {
            // GetCrystalCastleReinforcementInfo
            requestMap.Add(nameof(GetCrystalCastleReinforcementInfo), async (req, tReq, tRes) =>
            {
                return await f.Invoke((Null)req);
            });
        }
    }
}
