/*
 * Typed wrappers for two admin-tool endpoints and three alliance rally-attack endpoints, plus
 * untyped IApi entry points that forward to them. Each typed method reports the request through
 * OnRequest, posts it to a fixed path through _client.Post, and reports the result through
 * OnResponse in a finally block, so the response hook runs whether the post succeeds or throws.
 * The rally-attack methods also hold _lock around the post, so those calls from one Api instance
 * run one at a time, while the admin-tool calls skip the lock. The IApi versions cast the object
 * request to the concrete type and call the typed method with no cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        public async Task<Null> LogUnexpectedException(LogUnexpectedExceptionRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("LogUnexpectedException", arg);
            // Starting at null means OnResponse gets null when the post throws or is cancelled;
            // the exception still propagates to the caller after the finally block.
            Null result = null;
            try
            {
                // With ConfigureAwait(false), the rest of the method, including OnResponse, may
                // run on a thread-pool thread instead of the caller's context.
                result = await _client.Post<LogUnexpectedExceptionRequest, Null>("LogUnexpectedException", "/AdminTools/logUnexpectedException", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse("LogUnexpectedException", result);
            }
            return result;
        }

        /// <summary>
        /// tReq and tRes are ignored. If req is not a LogUnexpectedExceptionRequest, the cast
        /// throws InvalidCastException before any request is made. The default token means this
        /// path cannot be cancelled.
        /// </summary>
        async Task<object> IApi.LogUnexpectedException(object req, Type tReq, Type tRes)
        {
            Func<LogUnexpectedExceptionRequest, Task<Null>> f = r => this.LogUnexpectedException(r, ct: default(CancellationToken));
            return await f((LogUnexpectedExceptionRequest)req);
        }
        public async Task<ForceBuySkuItemResponse> ForceBuySkuItem(ForceBuySkuItemRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("ForceBuySkuItem", arg);
            // Stays null if the post throws, so OnResponse then receives null.
            ForceBuySkuItemResponse result = null;
            try
            {
                result = await _client.Post<ForceBuySkuItemRequest, ForceBuySkuItemResponse>("ForceBuySkuItem", "/AdminTools/forceBuySkuItem", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                OnResponse("ForceBuySkuItem", result);
            }
            return result;
        }

        /// <summary>
        /// Same forwarding shape as the LogUnexpectedException entry point, with
        /// ForceBuySkuItemRequest as the cast target.
        /// </summary>
        async Task<object> IApi.ForceBuySkuItem(object req, Type tReq, Type tRes)
        {
            Func<ForceBuySkuItemRequest, Task<ForceBuySkuItemResponse>> f = r => ForceBuySkuItem(r, default(CancellationToken));
            return await f((ForceBuySkuItemRequest)req);
        }
        /// <summary>
        /// Calls that wait on _lock are serialized. If a rally request is already running, this
        /// call waits in WaitAsync before posting to /Alliance/promoteRallyAttack, and it keeps the
        /// lock until the post finishes or fails.
        /// </summary>
        public async Task<PromoteRallyAttackResponse> PromoteRallyAttack(PromoteRallyAttackRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("PromoteRallyAttack", arg);
            PromoteRallyAttackResponse result = null;
            // This flag records whether WaitAsync actually granted the lock. The finally block
            // uses it to decide whether to release.
            var lockTaken = false;
            try
            {
                // If ct is cancelled while waiting, WaitAsync throws before lockTaken is set. The
                // finally block then skips Release and calls OnResponse with null.
                await _lock.WaitAsync(ct);
                lockTaken = true;
                result = await _client.Post<PromoteRallyAttackRequest, PromoteRallyAttackResponse>("PromoteRallyAttack", "/Alliance/promoteRallyAttack", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // The release is skipped when this call did not take the lock, as happens when WaitAsync was
                // cancelled before the lock was taken. OnResponse still runs afterwards.
                if (lockTaken) _lock.Release();
                OnResponse("PromoteRallyAttack", result);
            }
            return result;
        }

        /// <summary>
        /// The default token also makes the wait on _lock uncancellable. A caller on this path
        /// waits as long as another rally call holds the lock.
        /// </summary>
        async Task<object> IApi.PromoteRallyAttack(object req, Type tReq, Type tRes)
        {
            Func<PromoteRallyAttackRequest, Task<PromoteRallyAttackResponse>> f = r => PromoteRallyAttack(r, default(CancellationToken));
            return await f((PromoteRallyAttackRequest)req);
        }
        /// <summary>
        /// Uses the same lock-then-post sequence as PromoteRallyAttack and shares the same _lock,
        /// so joining and promoting never overlap on one instance.
        /// </summary>
        public async Task<JoinRallyAttackResponse> JoinRallyAttack(JoinRallyAttackRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("JoinRallyAttack", arg);
            JoinRallyAttackResponse result = null;
            var lockTaken = false;
            try
            {
                await _lock.WaitAsync(ct);
                lockTaken = true;
                result = await _client.Post<JoinRallyAttackRequest, JoinRallyAttackResponse>("JoinRallyAttack", "/Alliance/joinRallyAttack", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (lockTaken) _lock.Release();
                OnResponse("JoinRallyAttack", result);
            }
            return result;
        }

        async Task<object> IApi.JoinRallyAttack(object req, Type tReq, Type tRes)
        {
            Func<JoinRallyAttackRequest, Task<JoinRallyAttackResponse>> f = r => JoinRallyAttack(r, default(CancellationToken));
            return await f((JoinRallyAttackRequest)req);
        }
        /// <summary>
        /// A read-only detail request still takes _lock. It waits behind any in-flight promote or
        /// join call from this instance.
        /// </summary>
        public async Task<GetSentRallyAttackDetailResponse> GetSentRallyAttackDetail(GetSentRallyAttackDetailRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("GetSentRallyAttackDetail", arg);
            GetSentRallyAttackDetailResponse result = null;
            var lockTaken = false;
            try
            {
                await _lock.WaitAsync(ct);
                lockTaken = true;
                result = await _client.Post<GetSentRallyAttackDetailRequest, GetSentRallyAttackDetailResponse>("GetSentRallyAttackDetail", "/Alliance/getSentRallyAttackDetail", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (lockTaken) _lock.Release();
                OnResponse("GetSentRallyAttackDetail", result);
            }
            return result;
        }

        async Task<object> IApi.GetSentRallyAttackDetail(object req, Type tReq, Type tRes)
        {
            Func<GetSentRallyAttackDetailRequest, Task<GetSentRallyAttackDetailResponse>> f = r => GetSentRallyAttackDetail(r, default(CancellationToken));
            return await f((GetSentRallyAttackDetailRequest)req);
        }

        /// <summary>
        /// Forwards to the typed GetReceivedRallyAttackDetail with a default token. Cast failures
        /// throw as in the other entry points.
        /// </summary>
        async Task<object> IApi.GetReceivedRallyAttackDetail(object req, Type tReq, Type tRes)
        {
            Func<GetReceivedRallyAttackDetailRequest, Task<GetReceivedRallyAttackDetailResponse>> f = r => GetReceivedRallyAttackDetail(r, default(CancellationToken));
            return await f((GetReceivedRallyAttackDetailRequest)req);
        }
    }
}
