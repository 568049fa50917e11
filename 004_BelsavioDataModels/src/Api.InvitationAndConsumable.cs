/*
 * Sends invitation and item requests to the server one at a time. Each of the five methods raises
 * OnRequest with its operation name and argument, waits on _lock, posts to a fixed path through
 * _client, and returns the decoded response. The lock is released before OnResponse runs.
 * OnResponse runs even when the wait or the post throws or is cancelled, and then it receives
 * null. Because all five wait on the same _lock, a call made while another is in flight waits
 * until the first one releases it.
 */
using System;
using System.Threading.Tasks;
using OrangeCube;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        /// <summary>
        /// Posts arg to /Invitation/activateInvitationCode and returns the response. Cancelling ct
        /// ends either the wait for the lock or the post, and progress is passed to the client
        /// unchanged.
        /// </summary>
        public async Task<Belsavio.DataModels.ActivateInvitationCodeResponse> ActivateInvitationCode(
            Belsavio.DataModels.ActivateInvitationCodeRequest arg, System.Threading.CancellationToken ct,
            System.IProgress<float> progress = null)
        {
            // OnRequest fires before the lock is awaited, so it runs even for a call that later
            // blocks or is cancelled.
            OnRequest("ActivateInvitationCode", arg);
            // Starts as null, so OnResponse in the finally block reports null when no response
            // arrived.
            Belsavio.DataModels.ActivateInvitationCodeResponse ret = null;
            bool acquired = false;
            try
            {
                // This await has no ConfigureAwait(false), so the code after it resumes on the
                // caller's synchronization context if there is one; only the post below drops it.
                await _lock.WaitAsync(ct);
                acquired = true;
                // The operation name given here matches the one given to OnRequest and OnResponse.
                ret = await _client.Post<Belsavio.DataModels.ActivateInvitationCodeRequest, Belsavio.DataModels.ActivateInvitationCodeResponse>("ActivateInvitationCode", "/Invitation/activateInvitationCode", arg, false, ct, progress).ConfigureAwait(false);
                return ret;
            }
            finally
            {
                // Release runs only when this call actually acquired the lock, so a wait cancelled
                // before that never releases a lock another call holds.
                if(acquired) _lock.Release();
                // Runs after the release, so a handler here is already outside the locked region.
                OnResponse("ActivateInvitationCode", ret);
            }
        }

        /// <summary>
        /// Takes no request body: the post is typed with System.Null and sends null, and OnRequest
        /// also gets null as its argument.
        /// </summary>
        public async Task<Belsavio.DataModels.GetInvitationInfoResponse> GetInvitationInfo(
            System.Threading.CancellationToken ct,
            System.IProgress<float> progress = null)
        {
            OnRequest("GetInvitationInfo", null);
            Belsavio.DataModels.GetInvitationInfoResponse ret = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                ret = await _client.Post<System.Null, Belsavio.DataModels.GetInvitationInfoResponse>("GetInvitationInfo", "/Invitation/getInvitationInfo", null, false, ct, progress).ConfigureAwait(false);
                return ret;
            }
            finally
            {
                if(acquired) _lock.Release();
                OnResponse("GetInvitationInfo", ret);
            }
        }

        /// <summary>
        /// Posts to /Item/useConsumable, with the same lock and hook order as
        /// ActivateInvitationCode.
        /// </summary>
        public async Task<Belsavio.DataModels.UseConsumableResponse> UseConsumable(
            Belsavio.DataModels.UseConsumableRequest arg, System.Threading.CancellationToken ct,
            System.IProgress<float> progress = null)
        {
            OnRequest("UseConsumable", arg);
            Belsavio.DataModels.UseConsumableResponse ret = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                ret = await _client.Post<Belsavio.DataModels.UseConsumableRequest, Belsavio.DataModels.UseConsumableResponse>("UseConsumable", "/Item/useConsumable", arg, false, ct, progress).ConfigureAwait(false);
                return ret;
            }
            finally
            {
                if(acquired) _lock.Release();
                OnResponse("UseConsumable", ret);
            }
        }

        /// <summary>
        /// Posts to /Item/combineEnhancer. The returned task faults or is cancelled whenever the
        /// post does, after OnResponse has run with null.
        /// </summary>
        public async Task<Belsavio.DataModels.CombineEnhancerResponse> CombineEnhancer(
            Belsavio.DataModels.CombineEnhancerRequest arg, System.Threading.CancellationToken ct,
            System.IProgress<float> progress = null)
        {
            OnRequest("CombineEnhancer", arg);
            Belsavio.DataModels.CombineEnhancerResponse ret = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                ret = await _client.Post<Belsavio.DataModels.CombineEnhancerRequest, Belsavio.DataModels.CombineEnhancerResponse>("CombineEnhancer", "/Item/combineEnhancer", arg, false, ct, progress).ConfigureAwait(false);
                return ret;
            }
            finally
            {
                if(acquired) _lock.Release();
                OnResponse("CombineEnhancer", ret);
            }
        }

        /// <summary>
        /// Posts to /Item/combineMaterial with the same pattern, so a change to the pattern must be
        /// made in all five methods alike.
        /// </summary>
        public async Task<Belsavio.DataModels.CombineMaterialResponse> CombineMaterial(
            Belsavio.DataModels.CombineMaterialRequest arg, System.Threading.CancellationToken ct,
            System.IProgress<float> progress = null)
        {
            OnRequest("CombineMaterial", arg);
            Belsavio.DataModels.CombineMaterialResponse ret = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                ret = await _client.Post<Belsavio.DataModels.CombineMaterialRequest, Belsavio.DataModels.CombineMaterialResponse>("CombineMaterial", "/Item/combineMaterial", arg, false, ct, progress).ConfigureAwait(false);
                return ret;
            }
            finally
            {
                if(acquired) _lock.Release();
                OnResponse("CombineMaterial", ret);
            }
        }
    }
}
