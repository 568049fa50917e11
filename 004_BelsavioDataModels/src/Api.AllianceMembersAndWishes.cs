/*
 * Sends alliance requests for crystal castle reinforcement info, alliance members, wishes, wish
 * decisions and effective titles to "/Alliance/..." paths through _client.Post. Each async method
 * has the same shape: it calls OnRequest with the call name and argument and waits on the shared
 * _lock. It then posts, and in a finally block it releases the lock and calls OnResponse. The
 * methods without a cancellation token instead pass the argument, request type and response type
 * to _commonRequest and cast the object it returns to the matching task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable
    {
        async Task<GetCrystalCastleReinforcementInfoResponse> IAllianceApi.getCrystalCastleReinforcementInfoAsync(System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            // OnRequest runs before the lock wait, so it fires even if that wait is then
            // cancelled; this call has no body, so null is passed.
            OnRequest("GetCrystalCastleReinforcementInfo", null);
            GetCrystalCastleReinforcementInfoResponse ret = null;
            bool locked = false;

            try
            {
                // If ct is cancelled here, the exception is thrown before locked is set. The post
                // is skipped, but control still reaches the finally.
                await _lock.WaitAsync(ct);
                locked = true;
                // The System.Null type argument and the null body mark a request with no payload.
                // The name string matches the one given to OnRequest and OnResponse.
                ret = await _client.Post<System.Null, GetCrystalCastleReinforcementInfoResponse>("GetCrystalCastleReinforcementInfo", "/Alliance/getCrystalCastleReinforcementInfo", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // The finally runs even when WaitAsync was cancelled before the lock was taken, so
                // the lock is released only when this call took it.
                if (locked) _lock.Release();
                // Because this sits in the finally, OnResponse also runs when the wait or the post
                // throws. In that case it receives a null ret, and the exception then continues to
                // the caller.
                OnResponse("GetCrystalCastleReinforcementInfo", ret);
            }

            return ret;
        }

        Task<GetCrystalCastleReinforcementInfoResponse> IAllianceApi.getCrystalCastleReinforcementInfo()
        {
            // The null argument goes with typeof(System.Null) as the request type, the same
            // pairing the async variant gives to Post.
            return(Task<GetCrystalCastleReinforcementInfoResponse>)_commonRequest(null, typeof(System.Null), typeof(GetCrystalCastleReinforcementInfoResponse));
        }

        async Task<GetAllianceMembersResponse> IAllianceApi.getAllianceMembersAsync(GetAllianceMembersRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("GetAllianceMembers", arg);
            GetAllianceMembersResponse ret = null;
            bool locked = false;

            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                // Here the caller's arg is posted as the body, the same object that was given to
                // OnRequest.
                ret = await _client.Post<GetAllianceMembersRequest, GetAllianceMembersResponse>("GetAllianceMembers", "/Alliance/getAllianceMembers", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();
                OnResponse("GetAllianceMembers", ret);
            }

            return ret;
        }

        Task<GetAllianceMembersResponse> IAllianceApi.getAllianceMembers(GetAllianceMembersRequest arg)
        {
            return(Task<GetAllianceMembersResponse>)_commonRequest(arg, typeof(GetAllianceMembersRequest), typeof(GetAllianceMembersResponse));
        }

        async Task<GetWishesResponse> IAllianceApi.GetWishesAsync(System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("GetWishes", null);
            GetWishesResponse ret = null;
            bool locked = false;

            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                ret = await _client.Post<System.Null, GetWishesResponse>("GetWishes", "/Alliance/getWishes", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();
                OnResponse("GetWishes", ret);
            }

            return ret;
        }

        async Task<System.Null> IAllianceApi.DecideWishAsync(DecideWishRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("DecideWish", arg);
            System.Null ret = null;
            bool locked = false;

            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                // The response type is System.Null, so the caller gets whatever Post yields for
                // that type instead of a response object.
                ret = await _client.Post<DecideWishRequest, System.Null>("DecideWish", "/Alliance/decideWish", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();
                OnResponse("DecideWish", ret);
            }

            return ret;
        }

        Task<GetWishesResponse> IAllianceApi.GetWishes()
        {
            return(Task<GetWishesResponse>)_commonRequest(null, typeof(System.Null), typeof(GetWishesResponse));
        }

        Task IAllianceApi.DecideWish(DecideWishRequest arg)
        {
            // typeof(void) as the response type goes with the non-generic Task cast, because
            // DecideWish returns no value, while DecideWishAsync returns Task<System.Null>.
            return(Task)_commonRequest(arg, typeof(DecideWishRequest), typeof(void));
        }

        /// <summary>
        /// This method takes a token and a progress reporter and is async, though its name lacks
        /// the Async suffix. It uses the same lock, post and finally pattern as the methods above.
        /// </summary>
        async Task<System.Null> IAllianceApi.GiveEffectiveTitle(GiveEffectiveTitleRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress)
        {
            OnRequest("GiveEffectiveTitle", arg);
            System.Null ret = null;
            bool locked = false;

            try
            {
                await _lock.WaitAsync(ct);
                locked = true;
                ret = await _client.Post<GiveEffectiveTitleRequest, System.Null>("GiveEffectiveTitle", "/Alliance/giveEffectiveTitle", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) _lock.Release();
                // The order in the finally is the same as above: the lock is released first, then
                // OnResponse runs with ret, which stays null if the post failed.
                OnResponse("GiveEffectiveTitle", ret);
            }

            return ret;
        }
    }
}
