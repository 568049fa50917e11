/*
 * Sends five item requests (smithy craft history, instance ability candidates, ability redraw,
 * smithy redraw acquisition and treasure box opening) as POSTs through _client. Each method takes
 * the same path: it reports the call to OnRequest, waits on the shared _lock with the caller's
 * cancellation token, and posts to an /Item/ route. A finally block then releases the lock and
 * reports the result to OnResponse. Because OnResponse runs in finally, it also runs when the wait
 * is cancelled or the post throws, receiving null, and the exception still reaches the caller.
 */
using GraphTool;

namespace Belsavio.DataModels
{
    public partial class Api : IApi
    {
        public async System.Threading.Tasks.Task<GetSmithyInfosCraftHistoryResponse> GetSmithyInfosCraftHistory(System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            // This endpoint takes no request body, so OnRequest gets null and the Post below uses
            // System.Null as its request type.
            OnRequest((System.String)"GetSmithyInfosCraftHistory", null);
            GetSmithyInfosCraftHistoryResponse res = null;
            // If WaitAsync is cancelled, locked stays false, so the finally block does not release
            // a lock this call never held.
            bool locked = false;
            try
            {
                await this._lock.WaitAsync(ct);
                locked = true;
                // ConfigureAwait(false) applies only to this await; the earlier WaitAsync resumes
                // on the captured context. The false flag and progress are passed through to
                // _client unchanged.
                res = await this._client.Post<System.Null, GetSmithyInfosCraftHistoryResponse>((System.String)"GetSmithyInfosCraftHistory", "/Item/getSmithyInfosCraftHistory", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                // The lock is released only when this call acquired it.
                if (locked) this._lock.Release();
                // This runs after the release, with res still null if the wait or post failed, so
                // every attempt is reported.
                OnResponse((System.String)"GetSmithyInfosCraftHistory", res);
            }
            return res;
        }

        public async System.Threading.Tasks.Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidates(GetInstanceAbilityCandidatesRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            OnRequest((System.String)"GetInstanceAbilityCandidates", arg);
            GetInstanceAbilityCandidatesResponse res = null;
            bool locked = false;
            try
            {
                await this._lock.WaitAsync(ct);
                locked = true;
                // This follows the same sequence as the craft history call, but the caller's arg
                // is both reported and sent as the body.
                res = await this._client.Post<GetInstanceAbilityCandidatesRequest, GetInstanceAbilityCandidatesResponse>((System.String)"GetInstanceAbilityCandidates", "/Item/getInstanceAbilityCandidates", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) this._lock.Release();
                OnResponse((System.String)"GetInstanceAbilityCandidates", res);
            }
            return res;
        }

        public async System.Threading.Tasks.Task<RedrawInstanceAbilityResponse> RedrawInstanceAbility(RedrawInstanceAbilityRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            OnRequest((System.String)"RedrawInstanceAbility", arg);
            RedrawInstanceAbilityResponse res = null;
            bool locked = false;
            try
            {
                await this._lock.WaitAsync(ct);
                locked = true;
                // The first string is the name also given to OnRequest and OnResponse; the route
                // is that name with a lowercase first letter under /Item/.
                res = await this._client.Post<RedrawInstanceAbilityRequest, RedrawInstanceAbilityResponse>((System.String)"RedrawInstanceAbility", "/Item/redrawInstanceAbility", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) this._lock.Release();
                OnResponse((System.String)"RedrawInstanceAbility", res);
            }
            return res;
        }

        public async System.Threading.Tasks.Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedraw(AcquireSmithyInfoInstanceAbilityRedrawRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            OnRequest((System.String)"AcquireSmithyInfoInstanceAbilityRedraw", arg);
            AcquireSmithyInfoInstanceAbilityRedrawResponse res = null;
            bool locked = false;
            try
            {
                await this._lock.WaitAsync(ct);
                locked = true;
                // The lock is held for the whole round trip, so any other call waiting on _lock
                // waits until this response arrives.
                res = await this._client.Post<AcquireSmithyInfoInstanceAbilityRedrawRequest, AcquireSmithyInfoInstanceAbilityRedrawResponse>((System.String)"AcquireSmithyInfoInstanceAbilityRedraw", "/Item/acquireSmithyInfoInstanceAbilityRedraw", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) this._lock.Release();
                OnResponse((System.String)"AcquireSmithyInfoInstanceAbilityRedraw", res);
            }
            return res;
        }

        public async System.Threading.Tasks.Task<OpenTreasureBoxResponse> OpenTreasureBox(OpenTreasureBoxRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = null)
        {
            OnRequest((System.String)"OpenTreasureBox", arg);
            OpenTreasureBoxResponse res = null;
            bool locked = false;
            try
            {
                await this._lock.WaitAsync(ct);
                locked = true;
                res = await this._client.Post<OpenTreasureBoxRequest, OpenTreasureBoxResponse>((System.String)"OpenTreasureBox", "/Item/openTreasureBox", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (locked) this._lock.Release();
                // As in each method here, the result comes after the lock is released, so a slow
                // OnResponse handler does not hold up queued calls.
                OnResponse((System.String)"OpenTreasureBox", res);
            }
            return res;
        }

    }
}
