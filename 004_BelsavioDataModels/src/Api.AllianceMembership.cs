/*
 * Sends alliance requests to the server, one method per action, and returns each decoded response.
 * Every method takes the same path. It reports the request through OnRequest, waits on the shared
 * _lock, posts the argument through _client to a fixed path under /Alliance, then releases the
 * lock and reports the result through OnResponse. All methods wait on the same _lock, so a call
 * here can queue behind any other call that holds it. OnResponse runs even when the wait or the
 * post throws, and in that case it receives null.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using UniRx;

    
    public partial class Api : 
        BrateVo.Ocps.IApi, 
        BrateVo.Ocps.ILoginApi, 
        BrateVo.Ocps.IPortableAccountApi, 
        BrateVo.Ocps.ISocialAccountApi, 
        BrateVo.Ocps.IAdminToolsApi, 
        BrateVo.Ocps.IStartupApi, 
        BrateVo.Phase2.Api.ColosseumApi, 
        BrateVo.Phase2.Api.IAllianceApi, 
        BrateVo.Phase2.Api.IAnnouncementApi, 
        BrateVo.Phase2.Api.IApiVip, 
        BrateVo.Phase2.Api.IBlacklistApi, 
        BrateVo.Phase2.Api.IBookmarkApi, 
        BrateVo.Phase2.Api.IChatApi, 
        BrateVo.Phase2.Api.ICityApi, 
        BrateVo.Phase2.Api.ICollaborationApi, 
        BrateVo.Phase2.Api.ITorvatraPaymentApi, 
        BrateVo.Phase2.Api.IFieldApi, 
        BrateVo.Phase2.Api.IHeroApi, 
        BrateVo.Phase2.Api.IInvitationApi, 
        BrateVo.Phase2.Api.IItemApi, 
        BrateVo.Phase2.Api.IJobApi, 
        BrateVo.Phase2.Api.ILoginBonusApi, 
        BrateVo.Phase2.Api.IMasterApi, 
        BrateVo.Phase2.Api.IOptionApi, 
        BrateVo.Phase2.Api.IPaymentApi, 
        BrateVo.Phase2.Api.IPointShopApi, 
        BrateVo.Phase2.Api.IProfileApi, 
        BrateVo.Phase2.Api.IQuestApi, 
        BrateVo.Phase2.Api.IRankingApi, 
        BrateVo.Phase2.Api.IRankingEventApi, 
        BrateVo.Phase2.Api.IReportApi, 
        BrateVo.Phase2.Api.IResearchApi, 
        BrateVo.Phase2.Api.ISerialCodeApi, 
        BrateVo.Phase2.Api.IShopApi, 
        BrateVo.Phase2.Api.ISoldierApi, 
        BrateVo.Phase2.Api.IUpdateApi, 
        BrateVo.Phase2.Api.IWarEventApi, 
        BrateVo.Phase2.Api.IWorldApi, 
        System.IDisposable
    {
        
        // Fetches the received rally attack detail. The result is whatever the post decodes. There
        // is no catch here, so the returned task faults when the wait or the post throws.
        public async Task<BrateVo.Phase2.Api.GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync(BrateVo.Phase2.Api.GetReceivedRallyAttackDetailRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            try
            {
                // This runs before the lock is taken, so the request is reported at once, even
                // while the call still waits behind another holder of _lock.
                this.OnRequest("GetReceivedRallyAttackDetail", arg);
                BrateVo.Phase2.Api.GetReceivedRallyAttackDetailResponse retVal = null;
                // This stays false when WaitAsync throws, for example on cancellation through ct.
                // The finally then skips Release for a lock this call never held.
                bool acquired = false;
                try
                {
                    await this._lock.WaitAsync(ct).ConfigureAwait(false);
                    // This is set right after the wait succeeds and before any further await, so a
                    // throw from Post still reaches the release below.
                    acquired = true;
                    // The first argument is the operation name and the second is the server path.
                    // ct and progress are passed on, so cancellation and progress reporting reach
                    // the post itself as well as the lock wait.
                    BrateVo.Phase2.Api.GetReceivedRallyAttackDetailResponse rcv = await this._client.Post<BrateVo.Phase2.Api.GetReceivedRallyAttackDetailRequest, BrateVo.Phase2.Api.GetReceivedRallyAttackDetailResponse>("GetReceivedRallyAttackDetail", "/Alliance/getReceivedRallyAttackDetail", arg, false, ct, progress).ConfigureAwait(false);
                    retVal = rcv;
                }
                finally
                {
                    // The lock is released only if this call acquired it and its count is zero. This keeps the count from
                    // rising above zero when the finally runs.
                    if (acquired && this._lock.CurrentCount == 0) this._lock.Release();
                    // This sits in the finally, so it runs after both success and failure. After a
                    // failed wait or post, retVal is still null and that null is what gets
                    // reported.
                    this.OnResponse("GetReceivedRallyAttackDetail", retVal);
                }
                // This is reached only when the post completed without throwing. Otherwise the
                // exception propagates once the finally has run.
                return retVal;
            }
            finally
            {
            }
        }
        
        // Creates an alliance by posting to the createAlliance path. The report, lock, post,
        // release and report steps are the same as in the method above.
        public async Task<BrateVo.Phase2.Api.CreateAllianceResponse> CreateAllianceAsync(BrateVo.Phase2.Api.CreateAllianceRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            try
            {
                this.OnRequest("CreateAlliance", arg);
                BrateVo.Phase2.Api.CreateAllianceResponse retVal = null;
                bool acquired = false;
                try
                {
                    await this._lock.WaitAsync(ct).ConfigureAwait(false);
                    acquired = true;
                    // The operation name passed here matches the one given to OnRequest and
                    // OnResponse, so all three calls share one label for this action.
                    BrateVo.Phase2.Api.CreateAllianceResponse rcv = await this._client.Post<BrateVo.Phase2.Api.CreateAllianceRequest, BrateVo.Phase2.Api.CreateAllianceResponse>("CreateAlliance", "/Alliance/createAlliance", arg, false, ct, progress).ConfigureAwait(false);
                    retVal = rcv;
                }
                finally
                {
                    if (acquired && this._lock.CurrentCount == 0) this._lock.Release();
                    this.OnResponse("CreateAlliance", retVal);
                }
                return retVal;
            }
            finally
            {
            }
        }
        
        // Posts the leave request to the leaveAlliance path. It follows the same ordering: the
        // lock is held only around the post, and the response is reported after the release.
        public async Task<BrateVo.Phase2.Api.LeaveAllianceResponse> LeaveAllianceAsync(BrateVo.Phase2.Api.LeaveAllianceRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            try
            {
                this.OnRequest("LeaveAlliance", arg);
                BrateVo.Phase2.Api.LeaveAllianceResponse retVal = null;
                bool acquired = false;
                try
                {
                    await this._lock.WaitAsync(ct).ConfigureAwait(false);
                    acquired = true;
                    BrateVo.Phase2.Api.LeaveAllianceResponse rcv = await this._client.Post<BrateVo.Phase2.Api.LeaveAllianceRequest, BrateVo.Phase2.Api.LeaveAllianceResponse>("LeaveAlliance", "/Alliance/leaveAlliance", arg, false, ct, progress).ConfigureAwait(false);
                    retVal = rcv;
                }
                finally
                {
                    // The release comes before OnResponse, so another waiting call can proceed
                    // while the response is still being reported.
                    if (acquired && this._lock.CurrentCount == 0) this._lock.Release();
                    this.OnResponse("LeaveAlliance", retVal);
                }
                return retVal;
            }
            finally
            {
            }
        }
        
        // Posts a join request to the requestJoinAlliance path. It waits on the same _lock as the
        // other alliance calls here, so it cannot overlap with them while the lock is held.
        public async Task<BrateVo.Phase2.Api.RequestJoinAllianceResponse> RequestJoinAllianceAsync(BrateVo.Phase2.Api.RequestJoinAllianceRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            try
            {
                this.OnRequest("RequestJoinAlliance", arg);
                BrateVo.Phase2.Api.RequestJoinAllianceResponse retVal = null;
                bool acquired = false;
                try
                {
                    await this._lock.WaitAsync(ct).ConfigureAwait(false);
                    acquired = true;
                    BrateVo.Phase2.Api.RequestJoinAllianceResponse rcv = await this._client.Post<BrateVo.Phase2.Api.RequestJoinAllianceRequest, BrateVo.Phase2.Api.RequestJoinAllianceResponse>("RequestJoinAlliance", "/Alliance/requestJoinAlliance", arg, false, ct, progress).ConfigureAwait(false);
                    retVal = rcv;
                }
                finally
                {
                    if (acquired && this._lock.CurrentCount == 0) this._lock.Release();
                    this.OnResponse("RequestJoinAlliance", retVal);
                }
                return retVal;
            }
            finally
            {
            }
        }
        
        // Declares System.Null as its response type rather than a response class. Its request type
        // is CancelAllianceJoinRequestRequest, while the operation name and path use
        // CancelRequestJoinAlliance.
        public async Task<System.Null> CancelRequestJoinAllianceAsync(BrateVo.Phase2.Api.CancelAllianceJoinRequestRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            try
            {
                this.OnRequest("CancelRequestJoinAlliance", arg);
                System.Null retVal = null;
                bool acquired = false;
                try
                {
                    await this._lock.WaitAsync(ct).ConfigureAwait(false);
                    acquired = true;
                    // Post is given System.Null as its response type argument, so whatever the
                    // client yields for that type becomes the returned value.
                    System.Null rcv = await this._client.Post<BrateVo.Phase2.Api.CancelAllianceJoinRequestRequest, System.Null>("CancelRequestJoinAlliance", "/Alliance/cancelRequestJoinAlliance", arg, false, ct, progress).ConfigureAwait(false);
                    retVal = rcv;
                }
                finally
                {
                    if (acquired && this._lock.CurrentCount == 0) this._lock.Release();
                    // This reports under the operation name CancelRequestJoinAlliance, not the
                    // request type's name, which matters to anything that matches responses by
                    // name.
                    this.OnResponse("CancelRequestJoinAlliance", retVal);
                }
                // The caller receives the same value that OnResponse was given just above.
                return retVal;
            }
            finally
            {
            }
        }
    }
}
