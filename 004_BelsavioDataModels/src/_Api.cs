/*
 * Sends alliance requests to the server, one method per endpoint, and every method follows the
 * same steps. Each one reports the call through OnRequest and waits on the shared _lock. It then
 * posts through _client with an operation name and a route, releases the lock, and reports the
 * result through OnResponse. Every call here waits on the same _lock, so concurrent callers queue
 * behind one another as far as that lock allows. Methods without a request body pass null, typed
 * as Null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, IDisposable
    {
        /// <summary>
        /// Fetches the alliance board items. The request has no body, so Null is the request type
        /// and null is the argument.
        /// </summary>
        public async Task<GetAllianceBoardItemsResponse> GetAllianceBoardItems(CancellationToken ct = default, IProgress<float>? progress = null)
        {
            // OnRequest runs before the lock is awaited, so it also sees calls that are still
            // queued or that are later cancelled.
            OnRequest("GetAllianceBoardItems", null);
            GetAllianceBoardItemsResponse response = null;
            // Records whether WaitAsync succeeded. If ct is cancelled during the wait, the flag
            // stays false and the finally block skips Release, because this call never obtained
            // the lock.
            var acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // The caller's ct and progress are passed straight to the post.
                // ConfigureAwait(false) lets the rest of the method resume without the captured
                // context.
                response = await _client.Post<Null, GetAllianceBoardItemsResponse>("GetAllianceBoardItems", "/Alliance/getAllianceBoardItems", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Release happens before OnResponse, so the next queued call does not wait for the
                // response handler.
                if (acquired) _lock.Release();
                // OnResponse runs even when the wait or the post throws or is cancelled, and it
                // receives null in that case. The exception still reaches the caller after this
                // block.
                OnResponse("GetAllianceBoardItems", response);
            }
            return response;
        }

        /// <summary>
        /// Sends arg to the notify route. The result is typed Null, so callers await it only for
        /// completion or failure.
        /// </summary>
        public async Task<Null> NotifyAllianceBoardItem(NotifyAllianceBoardItemRequest arg, CancellationToken ct = default, IProgress<float>? progress = null)
        {
            OnRequest("NotifyAllianceBoardItem", arg);
            Null response = null;
            var acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                response = await _client.Post<NotifyAllianceBoardItemRequest, Null>("NotifyAllianceBoardItem", "/Alliance/notifyAllianceBoardItem", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("NotifyAllianceBoardItem", response);
            }
            return response;
        }

        /// <summary>
        /// Follows the same steps as GetAllianceBoardItems, but against the missions route.
        /// </summary>
        public async Task<GetAllianceMissionsResponse> GetAllianceMissions(CancellationToken ct = default, IProgress<float>? progress = null)
        {
            OnRequest("GetAllianceMissions", null);
            GetAllianceMissionsResponse response = null;
            var acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                response = await _client.Post<Null, GetAllianceMissionsResponse>("GetAllianceMissions", "/Alliance/getAllianceMissions", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("GetAllianceMissions", response);
            }
            return response;
        }

        public async Task<GetAllianceMissionHistoriesResponse> GetAllianceMissionHistories(CancellationToken ct = default, IProgress<float>? progress = null)
        {
            OnRequest("GetAllianceMissionHistories", null);
            GetAllianceMissionHistoriesResponse response = null;
            var acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                response = await _client.Post<Null, GetAllianceMissionHistoriesResponse>("GetAllianceMissionHistories", "/Alliance/getAllianceMissionHistories", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("GetAllianceMissionHistories", response);
            }
            return response;
        }

        /// <summary>
        /// The only call here that both sends a request body and returns a typed response. arg is
        /// given to OnRequest before any lock wait or network work.
        /// </summary>
        public async Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResult(ReadAllianceMissionResultRequest arg, CancellationToken ct = default, IProgress<float>? progress = null)
        {
            OnRequest("ReadAllianceMissionResult", arg);
            ReadAllianceMissionResultResponse response = null;
            var acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                response = await _client.Post<ReadAllianceMissionResultRequest, ReadAllianceMissionResultResponse>("ReadAllianceMissionResult", "/Alliance/readAllianceMissionResult", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                // Receives null when the lock wait or the post failed, so handlers must allow for
                // a missing response.
                OnResponse("ReadAllianceMissionResult", response);
            }
            return response;
        }
    }
}
