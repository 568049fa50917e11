/*
 * Sends alliance board and title-holder requests to the server through one shared client, each
 * method posting a typed request to a fixed path and handing back the typed reply. Every method
 * follows the same order: it calls OnRequest with the request, waits on the shared _lock, posts
 * through _client, then in a finally block releases the lock and calls OnResponse. Because every
 * call waits on the same _lock before posting, these requests queue behind each other. The methods
 * are explicit interface implementations, so callers reach them only through the interface types.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Threading;
using UniRx;

namespace Belsavio.DataModels
{
    public partial class Api
        : IApi
        , ILoginApi
        , IPortableAccountApi
        , ISocialAccountApi
        , IAdminToolsApi
        , IStartupApi
        , ColosseumApi
        , IAllianceApi
        , IAnnouncementApi
        , IApiVip
        , IBlacklistApi
        , IBookmarkApi
        , IChatApi
        , ICityApi
        , ICollaborationApi
        , ITorvatraPaymentApi
        , IFieldApi
        , IHeroApi
        , IInvitationApi
        , IItemApi
        , IJobApi
        , ILoginBonusApi
        , IMasterApi
        , IOptionApi
        , IPaymentApi
        , IPointShopApi
        , IProfileApi
        , IQuestApi
        , IRankingApi
        , IRankingEventApi
        , IReportApi
        , IResearchApi
        , ISerialCodeApi
        , IShopApi
        , ISoldierApi
        , IUpdateApi
        , IWarEventApi
        , IWorldApi
        , IDisposable
    {

        #region ColosseumApi

        /// <summary>
        /// Posts to the title-holder path and returns the parsed reply; cancelling ct stops the
        /// wait for the lock as well as the post itself.
        /// </summary>
        async Task<GetEffectiveTitleHoldersResponse> ColosseumApi.GetEffectiveTitleHolders( GetEffectiveTitleHoldersRequest arg , CancellationToken ct , IProgress<float> progress )
        {
            var req = arg;
            // This runs before the lock is taken, so OnRequest still fires for a call whose wait
            // is later cancelled.
            OnRequest("GetEffectiveTitleHolders", req);
            GetEffectiveTitleHoldersResponse res = null;
            // Set only after WaitAsync returns, so a cancelled or failed wait leaves it false and
            // the finally block skips Release.
            var acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // ConfigureAwait(false) lets the code after the post, including Release and
                // OnResponse, run off the caller's synchronization context.
                res = await _client.Post<GetEffectiveTitleHoldersRequest, GetEffectiveTitleHoldersResponse>(
                    "GetEffectiveTitleHolders",
                    "/Alliance/getEffectiveTitleHolders", req,
                    false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // This runs whether or not WaitAsync succeeded, including when the wait was
                // cancelled, and releases only when this call acquired the lock. Every call in this file
                // depends on that rule, so keep the same check if the release moves.
                if (acquired) _lock.Release();
                // res is still null here when the wait was cancelled or the post threw, so
                // OnResponse must accept null; the exception then continues to the caller.
                OnResponse("GetEffectiveTitleHolders", res);
            }

            // Reached only when the post completed without throwing.
            return res;
        }

        #endregion //ColosseumApi

        #region IAllianceApi

        /// <summary>
        /// The Null response type means the caller gets no data back; a completed task means the
        /// post succeeded, and any failure arrives as an exception.
        /// </summary>
        async Task<Null> IAllianceApi.AddAllianceBoardItem( AddAllianceBoardItemRequest arg , CancellationToken ct , IProgress<float> progress )
        {
            var req = arg;
            OnRequest("AddAllianceBoardItem", req);
            Null res = null;
            var acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<AddAllianceBoardItemRequest, Null>(
                    "AddAllianceBoardItem",
                    "/Alliance/addAllianceBoardItem", req,
                    false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                // Runs after Release, so the next queued call can start posting while this hook is
                // still running.
                OnResponse("AddAllianceBoardItem", res);
            }

            return res;
        }

        /// <summary>
        /// Posts an update for an existing board item and returns no data, with the same lock and
        /// hook order as adding an item.
        /// </summary>
        async Task<Null> IAllianceApi.UpdateAllianceBoardItem( UpdateAllianceBoardItemRequest arg , CancellationToken ct , IProgress<float> progress )
        {
            var req = arg;
            OnRequest("UpdateAllianceBoardItem", req);
            Null res = null;
            var acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<UpdateAllianceBoardItemRequest, Null>(
                    "UpdateAllianceBoardItem",
                    "/Alliance/updateAllianceBoardItem", req,
                    false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("UpdateAllianceBoardItem", res);
            }

            return res;
        }

        /// <summary>
        /// Posts a removal for a board item, with the same lock and hook order as the other board
        /// calls.
        /// </summary>
        async Task<Null> IAllianceApi.RemoveAllianceBoardItem( RemoveAllianceBoardItemRequest arg , CancellationToken ct , IProgress<float> progress )
        {
            var req = arg;
            OnRequest("RemoveAllianceBoardItem", req);
            Null res = null;
            var acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<RemoveAllianceBoardItemRequest, Null>(
                    "RemoveAllianceBoardItem",
                    "/Alliance/removeAllianceBoardItem", req,
                    false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("RemoveAllianceBoardItem", res);
            }

            return res;
        }

        /// <summary>
        /// The argument type is Null, so whatever Null value the caller passes becomes the request
        /// body for this fetch.
        /// </summary>
        async Task<GetAllianceBoardItemsResponse> IAllianceApi.GetAllianceBoardItems( Null arg , CancellationToken ct , IProgress<float> progress )
        {
            var req = arg;
            OnRequest("GetAllianceBoardItems", req);
            GetAllianceBoardItemsResponse res = null;
            var acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<Null, GetAllianceBoardItemsResponse>(
                    "GetAllianceBoardItems",
                    "/Alliance/getAllianceBoardItems", req,
                    false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                // Called with the fetched items, or with null when the wait or the post failed.
                OnResponse("GetAllianceBoardItems", res);
            }

            return res;
        }

        #endregion //IAllianceApi

    }
}
