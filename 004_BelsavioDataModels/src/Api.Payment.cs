/*
 * Wraps five payment endpoints as async calls that each post to a "/Payment/..." path through the
 * shared _client. Every method follows the same sequence: report the request through OnRequest,
 * wait on the shared _lock, post, release the lock if it was taken, then report the result through
 * OnResponse. Because OnResponse sits in the finally block, it runs even when the wait is
 * cancelled or the post throws, and in that case it receives null. Two of the calls take no
 * request object and post a null body typed as Null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : ClientTypes.IApi, ClientTypes.ILoginApi, ClientTypes.IPortableAccountApi, ClientTypes.ISocialAccountApi, ClientTypes.IAdminToolsApi, ClientTypes.IStartupApi, ClientTypes.ColosseumApi, ClientTypes.IAllianceApi, ClientTypes.IAnnouncementApi, ClientTypes.IApiVip, ClientTypes.IBlacklistApi, ClientTypes.IBookmarkApi, ClientTypes.IChatApi, ClientTypes.ICityApi, ClientTypes.ICollaborationApi, ClientTypes.ITorvatraPaymentApi, ClientTypes.IFieldApi, ClientTypes.IHeroApi, ClientTypes.IInvitationApi, ClientTypes.IItemApi, ClientTypes.IJobApi, ClientTypes.ILoginBonusApi, ClientTypes.IMasterApi, ClientTypes.IOptionApi, ClientTypes.IPaymentApi, ClientTypes.IPointShopApi, ClientTypes.IProfileApi, ClientTypes.IQuestApi, ClientTypes.IRankingApi, ClientTypes.IRankingEventApi, ClientTypes.IReportApi, ClientTypes.IResearchApi, ClientTypes.ISerialCodeApi, ClientTypes.IShopApi, ClientTypes.ISoldierApi, ClientTypes.IUpdateApi, ClientTypes.IWarEventApi, ClientTypes.IWorldApi, IDisposable
    {
        /// <summary>
        /// The result comes straight from _client.Post. The progress reporter and cancellation
        /// token are passed through, so cancelling can stop either the lock wait or the post
        /// itself.
        /// </summary>
        public async Task<BuySkuItemResponse> BuySkuItem(BuySkuItemRequest arg, CancellationToken ct, IProgress<float> progress = default(IProgress<float>))
        {
            BuySkuItemResponse buySkuItemResponse;
            OnRequest("BuySkuItem", arg);
            // Starts as null so that OnResponse in the finally block has a defined value when the
            // wait or the post fails before an assignment.
            buySkuItemResponse = null;
            // Set to true only after WaitAsync completes. A cancelled wait leaves it false, so the
            // finally block skips Release.
            bool acquired = false;
            try
            {
                await this._lock.WaitAsync(ct).ConfigureAwait(false);
                acquired = true;
                buySkuItemResponse = await this._client.Post<BuySkuItemRequest, BuySkuItemResponse>("BuySkuItem", "/Payment/buySkuItem", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Releases only when this call acquired the lock, so a wait that never acquired it
                // does not free a lock another call holds.
                if (acquired) this._lock.Release();
                // Runs after the lock is released, so the response handler never holds _lock. If
                // Post threw, it sees null and the exception still propagates to the caller.
                OnResponse("BuySkuItem", buySkuItemResponse);
            }
            // Reached only when Post returned without throwing. A failed call never returns null
            // here, because its exception escapes first.
            return buySkuItemResponse;
        }

        /// <summary>
        /// Same lock-and-notify sequence as BuySkuItem, using the getSkuLineup path and its own
        /// request and response types.
        /// </summary>
        public async Task<GetSkuLineupResponse> GetSkuLineup(GetSkuLineupRequest arg, CancellationToken ct, IProgress<float> progress = default(IProgress<float>))
        {
            GetSkuLineupResponse getSkuLineupResponse;
            this.OnRequest("GetSkuLineup", arg);
            getSkuLineupResponse = null;
            bool acquired = false;
            try
            {
                await this._lock.WaitAsync(ct).ConfigureAwait(false);
                acquired = true;
                getSkuLineupResponse = await this._client.Post<GetSkuLineupRequest, GetSkuLineupResponse>("GetSkuLineup", "/Payment/getSkuLineup", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) this._lock.Release();
                this.OnResponse("GetSkuLineup", getSkuLineupResponse);
            }
            return getSkuLineupResponse;
        }

        public async Task<SynchronizeRecommendedLineupResponse> SynchronizeRecommendedLineup(CancellationToken ct, IProgress<float> progress = default(IProgress<float>))
        {
            SynchronizeRecommendedLineupResponse synchronizeRecommendedLineupResponse;
            // There is no request object, so null is reported to OnRequest and posted as the body.
            this.OnRequest("SynchronizeRecommendedLineup", null);
            synchronizeRecommendedLineupResponse = null;
            bool acquired = false;
            try
            {
                await this._lock.WaitAsync(ct).ConfigureAwait(false);
                acquired = true;
                // The Null type argument matches the null body, leaving only the response type for
                // Post to resolve.
                synchronizeRecommendedLineupResponse = await this._client.Post<Null, SynchronizeRecommendedLineupResponse>("SynchronizeRecommendedLineup", "/Payment/synchronizeRecommendedLineup", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) this._lock.Release();
                this.OnResponse("SynchronizeRecommendedLineup", synchronizeRecommendedLineupResponse);
            }
            return synchronizeRecommendedLineupResponse;
        }

        /// <summary>
        /// Like SynchronizeRecommendedLineup, this takes no request and posts a null body of type
        /// Null.
        /// </summary>
        public async Task<GetChargeCoinDetailResponse> GetChargeCoinDetail(CancellationToken ct, IProgress<float> progress = default(IProgress<float>))
        {
            GetChargeCoinDetailResponse getChargeCoinDetailResponse;
            this.OnRequest("GetChargeCoinDetail", null);
            getChargeCoinDetailResponse = null;
            bool acquired = false;
            try
            {
                await this._lock.WaitAsync(ct).ConfigureAwait(false);
                acquired = true;
                getChargeCoinDetailResponse = await this._client.Post<Null, GetChargeCoinDetailResponse>("GetChargeCoinDetail", "/Payment/getChargeCoinDetail", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) this._lock.Release();
                this.OnResponse("GetChargeCoinDetail", getChargeCoinDetailResponse);
            }
            return getChargeCoinDetailResponse;
        }

        /// <summary>
        /// Posts the request to the Payment path with the same locking, so it waits behind any
        /// other call that currently holds _lock.
        /// </summary>
        public async Task<SetBirthDateResponse> SetBirthDate(SetBirthDateRequest arg, CancellationToken ct, IProgress<float> progress = default(IProgress<float>))
        {
            SetBirthDateResponse setBirthDateResponse;
            this.OnRequest("SetBirthDate", arg);
            setBirthDateResponse = null;
            bool acquired = false;
            try
            {
                await this._lock.WaitAsync(ct).ConfigureAwait(false);
                acquired = true;
                setBirthDateResponse = await this._client.Post<SetBirthDateRequest, SetBirthDateResponse>("SetBirthDate", "/Payment/setBirthDate", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) this._lock.Release();
                // On cancellation or failure this reports null, the same as every other method
                // here.
                this.OnResponse("SetBirthDate", setBirthDateResponse);
            }
            return setBirthDateResponse;
        }
    }
}
