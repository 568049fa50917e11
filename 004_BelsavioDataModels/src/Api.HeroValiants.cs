/*
 * Sends hero and invitation calls to the server as explicit implementations of IHeroApi and
 * IInvitationApi on the shared Api class. Each call reports its name and argument through
 * OnRequest, waits on the shared _lock, posts to a fixed path through _client, and then releases
 * the lock and reports the result through OnResponse. Every call here takes the same _lock, so a
 * later call waits until the earlier one has released it. The Invoke_ methods pass an untyped
 * request to a matching delegate field and return the reply as object.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, System.IDisposable
    {
        /// <summary>
        /// Takes no request body, so null goes to both OnRequest and Post. Unlike the other calls
        /// here, this one has no delegate field or Invoke_ method.
        /// </summary>
        async Task<GetFriendshipPointStoryUnreadIdsResponse> IHeroApi.GetFriendshipPointStoryUnreadIds(System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("GetFriendshipPointStoryUnreadIds", null);
            GetFriendshipPointStoryUnreadIdsResponse result = null;
            // Records whether the wait on _lock succeeded, so the finally block knows whether this
            // call owns a permit to give back.
            bool acquired = false;
            try
            {
                // Cancelling ct while waiting throws here, before acquired is set, and the finally
                // block then reports a null result.
                await _lock.WaitAsync(ct);
                acquired = true;
                // ConfigureAwait(false) lets the code after the post, including the finally block,
                // resume without the caller's captured context.
                result = await _client.Post<System.Null, GetFriendshipPointStoryUnreadIdsResponse>("GetFriendshipPointStoryUnreadIds", "/Hero/getFriendshipPointStoryUnreadIds", null, false, ct, progress).ConfigureAwait(false);
                return result;
            }
            finally
            {
                // Release only when this call took the permit, so a cancelled wait never frees
                // another call's permit. This check runs even when the wait above was cancelled or threw.
                if (acquired) _lock.Release();
                // Runs on success and failure alike, so OnResponse receives null whenever the wait
                // or the post threw. The exception still reaches the caller after this hook runs.
                OnResponse("GetFriendshipPointStoryUnreadIds", result);
            }
        }
        /// <summary>
        /// Handler called by Invoke_ReadValiantLevelUpSummary. It must be assigned before that
        /// method runs, or invoking it throws a NullReferenceException.
        /// </summary>
        Func<System.Null, System.Threading.Tasks.Task<ReadValiantLevelUpSummaryResponse>> _ReadValiantLevelUpSummary;
        async Task<ReadValiantLevelUpSummaryResponse> IHeroApi.ReadValiantLevelUpSummary(System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("ReadValiantLevelUpSummary", null);
            ReadValiantLevelUpSummaryResponse result = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<System.Null, ReadValiantLevelUpSummaryResponse>("ReadValiantLevelUpSummary", "/Hero/readValiantLevelUpSummary", null, false, ct, progress).ConfigureAwait(false);
                return result;
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("ReadValiantLevelUpSummary", result);
            }
        }
        /// <summary>
        /// Casts req to System.Null before passing it on. A null req passes through, but a req of
        /// any other reference type throws an InvalidCastException before the handler runs.
        /// </summary>
        internal async Task<object> Invoke_ReadValiantLevelUpSummary(object req, Type tReq, Type tRes)
        {
            var _res = await _ReadValiantLevelUpSummary.Invoke((System.Null)req);
            return (ReadValiantLevelUpSummaryResponse)_res;
        }
        /// <summary>
        /// Passes arg to OnRequest before the lock is taken, so the hook sees the request even if
        /// the wait is then cancelled and nothing is posted.
        /// </summary>
        async Task<ChangeHeroResponse> IHeroApi.ChangeHero(ChangeHeroRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("ChangeHero", arg);
            ChangeHeroResponse result = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<ChangeHeroRequest, ChangeHeroResponse>("ChangeHero", "/Hero/changeHero", arg, false, ct, progress).ConfigureAwait(false);
                return result;
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("ChangeHero", result);
            }
        }
        /// <summary>
        /// Handler for Invoke_ChangeHero. The Invoke_ methods call their handler directly,
        /// bypassing _lock, _client and the OnRequest and OnResponse hooks that the interface
        /// methods use.
        /// </summary>
        Func<ChangeHeroRequest, System.Threading.Tasks.Task<ChangeHeroResponse>> _ChangeHero;
        internal async Task<object> Invoke_ChangeHero(object req, Type tReq, Type tRes)
        {
            var _res = await _ChangeHero.Invoke((ChangeHeroRequest)req);
            return (ChangeHeroResponse)_res;
        }
        async Task<GetUnlockedValiantTemplateIdsResponse> IHeroApi.GetUnlockedValiantTemplateIds(System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("GetUnlockedValiantTemplateIds", null);
            GetUnlockedValiantTemplateIdsResponse result = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<System.Null, GetUnlockedValiantTemplateIdsResponse>("GetUnlockedValiantTemplateIds", "/Hero/getUnlockedValiantTemplateIds", null, false, ct, progress).ConfigureAwait(false);
                return result;
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("GetUnlockedValiantTemplateIds", result);
            }
        }
        Func<System.Null, System.Threading.Tasks.Task<GetUnlockedValiantTemplateIdsResponse>> _GetUnlockedValiantTemplateIds;
        internal async Task<object> Invoke_GetUnlockedValiantTemplateIds(object req, Type tReq, Type tRes)
        {
            var _res = await _GetUnlockedValiantTemplateIds.Invoke((System.Null)req);
            return (GetUnlockedValiantTemplateIdsResponse)_res;
        }
        /// <summary>
        /// Same lock-and-post sequence, but under the Invitation path rather than Hero. It still
        /// queues on the single _lock shared with the hero calls.
        /// </summary>
        async Task<ActivateInvitationCodeResponse> IInvitationApi.ActivateInvitationCode(ActivateInvitationCodeRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("ActivateInvitationCode", arg);
            ActivateInvitationCodeResponse result = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<ActivateInvitationCodeRequest, ActivateInvitationCodeResponse>("ActivateInvitationCode", "/Invitation/activateInvitationCode", arg, false, ct, progress).ConfigureAwait(false);
                return result;
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("ActivateInvitationCode", result);
            }
        }
        Func<ActivateInvitationCodeRequest, System.Threading.Tasks.Task<ActivateInvitationCodeResponse>> _ActivateInvitationCode;
        internal async Task<object> Invoke_ActivateInvitationCode(object req, Type tReq, Type tRes)
        {
            var _res = await _ActivateInvitationCode.Invoke((ActivateInvitationCodeRequest)req);
            return (ActivateInvitationCodeResponse)_res;
        }
    }
}
