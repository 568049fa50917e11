/*
 * Sends job and login-bonus requests to the server through `_client`. Each method first reports
 * the request through `OnRequest`, then waits on the shared `_lock` and posts the argument to a
 * fixed path. In `finally` it releases the lock and reports the result through `OnResponse`.
 * Because that happens in `finally`, `OnResponse` also runs when the wait or the post throws or is
 * cancelled, and then it receives null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using OrangeCube;
using Object = System.Object;

namespace Belsavio.DataModels {
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable {
        public async Task<CompleteJobInstantlyResponse> CompleteJobInstantly(CompleteJobInstantlyRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("CompleteJobInstantly", arg);
            // `res` starts as null, so a cancelled wait or a failed `Post` leaves it null for
            // `OnResponse` in `finally`.
            CompleteJobInstantlyResponse res = null;
            bool acquired = false;
            try
            {
                // If `ct` is cancelled before the lock is taken, `WaitAsync` throws
                // `OperationCanceledException` and `acquired` stays false.
                await _lock.WaitAsync(ct);
                acquired = true;
                // Assigning `res` inside the return lets the `finally` block hand the real
                // response to `OnResponse`. `ConfigureAwait(false)` means the rest of the method
                // may resume on a thread-pool thread rather than the caller's context.
                return res = await _client.Post<CompleteJobInstantlyRequest, CompleteJobInstantlyResponse>("CompleteJobInstantly", "/Job/completeJobInstantly", arg, false, ct, progress).ConfigureAwait(false);
            } finally
            {
                // Releases only when this call took the lock, so a wait cancelled before that never
                // frees a lock another call holds.
                if (acquired) _lock.Release();
                OnResponse("CompleteJobInstantly", res);
            }
        }

        public async Task<GetJobCompletionInfoResponse> GetJobCompletionInfo(GetJobCompletionInfoRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("GetJobCompletionInfo", arg);
            GetJobCompletionInfoResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                return res = await _client.Post<GetJobCompletionInfoRequest, GetJobCompletionInfoResponse>("GetJobCompletionInfo", "/Job/getJobCompletionInfo", arg, false, ct, progress).ConfigureAwait(false);
            } finally
            {
                if (acquired) _lock.Release();
                // The lock is released before `OnResponse` runs, so the callback runs without
                // holding `_lock`.
                OnResponse("GetJobCompletionInfo", res);
            }
        }

        public async Task<SynchronizeJobCompletionResponse> SynchronizeJobCompletion(CancellationToken ct, IProgress<float> progress = null)
        {
            // This call has no request body, so `OnRequest` is given null as its argument.
            OnRequest("SynchronizeJobCompletion", null);
            SynchronizeJobCompletionResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // The cast gives the null body the type `Null`, which matches the first type
                // argument of `Post`.
                return res = await _client.Post<Null, SynchronizeJobCompletionResponse>("SynchronizeJobCompletion", "/Job/synchronizeJobCompletion", (Null)null, false, ct, progress).ConfigureAwait(false);
            } finally
            {
                if (acquired) _lock.Release();
                OnResponse("SynchronizeJobCompletion", res);
            }
        }

        public async Task<CancelJobResponse> CancelJob(CancelJobRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("CancelJob", arg);
            CancelJobResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // As in the other methods, a `CancelJob` that fails or is cancelled still reaches
                // `OnResponse`, with `res` null.
                return res = await _client.Post<CancelJobRequest, CancelJobResponse>("CancelJob", "/Job/cancelJob", arg, false, ct, progress).ConfigureAwait(false);
            } finally
            {
                if (acquired) _lock.Release();
                OnResponse("CancelJob", res);
            }
        }

        public async Task<ReadLoginBonusResponse> ReadLoginBonus(ReadLoginBonusRequest arg, CancellationToken ct, IProgress<float> progress = null)
        {
            OnRequest("ReadLoginBonus", arg);
            ReadLoginBonusResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // This method follows the same lock-and-post steps as the job calls, but it posts
                // to the `LoginBonus` path instead of `Job`.
                return res = await _client.Post<ReadLoginBonusRequest, ReadLoginBonusResponse>("ReadLoginBonus", "/LoginBonus/readLoginBonus", arg, false, ct, progress).ConfigureAwait(false);
            } finally
            {
                if (acquired) _lock.Release();
                OnResponse("ReadLoginBonus", res);
            }
        }
    }
}
