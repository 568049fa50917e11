/*
 * Sends hero equipment and enhancer requests as POST calls through the shared _client, one method
 * per route. Each call holds the shared _lock for the whole Post, so calls queue behind whoever
 * holds it. OnRequest fires before the wait, and OnResponse fires from a finally block, so it also
 * runs when the wait is cancelled or the Post throws, and then receives null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi
    {
        public async Task<AddEquipmentResponse> AddEquipment(AddEquipmentRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            // OnRequest runs outside the try, so if it throws, neither the lock nor OnResponse is
            // touched.
            OnRequest("AddEquipment", arg);
            AddEquipmentResponse res = null;
            bool acquired = false;
            try
            {
                // A cancelled token makes this wait throw before acquired is set, so the finally
                // block still reports a null response.
                await _lock.WaitAsync(ct);
                acquired = true;
                // ConfigureAwait(false) lets the rest of the method, including Release and
                // OnResponse, resume without the caller's synchronization context.
                res = await _client.Post<AddEquipmentRequest, AddEquipmentResponse>("AddEquipment", "/Hero/addEquipment", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // Releases only when this call acquired the lock, so a cancelled wait never
                // frees a lock held by another request.
                if (acquired) _lock.Release();
                // res is still null here whenever the wait or the Post threw, so OnResponse sees
                // null on every failure path.
                OnResponse("AddEquipment", res);
            }
            // The response from _client is returned unchanged, and any exception propagates only
            // after the finally block has run.
            return res;
        }
        public async Task<RemoveEquipmentFromResponse> RemoveEquipmentFrom(RemoveEquipmentFromRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("RemoveEquipmentFrom", arg);
            RemoveEquipmentFromResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // Same pattern as AddEquipment; only the operation name, route and request and
                // response types differ.
                res = await _client.Post<RemoveEquipmentFromRequest, RemoveEquipmentFromResponse>("RemoveEquipmentFrom", "/Hero/removeEquipmentFrom", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("RemoveEquipmentFrom", res);
            }
            return res;
        }
        public async Task<ChangeEquipmentSuiteResponse> ChangeEquipmentSuite(ChangeEquipmentSuiteRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("ChangeEquipmentSuite", arg);
            ChangeEquipmentSuiteResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // The fifth argument is false here as in every other method, so these routes call
                // Post the same way.
                res = await _client.Post<ChangeEquipmentSuiteRequest, ChangeEquipmentSuiteResponse>("ChangeEquipmentSuite", "/Hero/changeEquipmentSuite", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("ChangeEquipmentSuite", res);
            }
            return res;
        }
        public async Task<RemoveEquipmentResponse> RemoveEquipment(RemoveEquipmentRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("RemoveEquipment", arg);
            RemoveEquipmentResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // The route name passed first matches the string given to OnRequest and
                // OnResponse, keeping the three reports paired.
                res = await _client.Post<RemoveEquipmentRequest, RemoveEquipmentResponse>("RemoveEquipment", "/Hero/removeEquipment", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("RemoveEquipment", res);
            }
            return res;
        }
        public async Task<AddEnhancerResponse> AddEnhancer(AddEnhancerRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("AddEnhancer", arg);
            AddEnhancerResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<AddEnhancerRequest, AddEnhancerResponse>("AddEnhancer", "/Hero/addEnhancer", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired) _lock.Release();
                OnResponse("AddEnhancer", res);
            }
            // As in the other methods, a null result here can come from a failed call or from
            // _client itself.
            return res;
        }
    }
}
