/*
 * Posts report requests to paths under /Report through the shared _client, returning each typed
 * result. Every method first passes its call name and argument to OnRequest, then waits on the
 * shared _lock before posting, and releases the lock in finally. It then passes the name and
 * result to OnResponse, so that hook runs on success, failure and cancellation alike. When no
 * result arrives, OnResponse gets null.
 */
using System;
using UniRx;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable {

        /// <summary>
        /// Posts arg to /Report/getReports and returns the GetReportsResponse that _client.Post
        /// yields; the other methods below repeat this exact sequence with their own name and path.
        /// </summary>
        public virtual async Task<Belsavio.DataModels.GetReportsResponse> GetReports(Belsavio.DataModels.GetReportsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // OnRequest fires before the wait on _lock, so it is reported even for a call later
            // cancelled while waiting.
            OnRequest("GetReports", arg);
            // Stays null unless the post completes, which is how OnResponse in finally tells a
            // failed or cancelled call apart from a finished one.
            Belsavio.DataModels.GetReportsResponse __res = null;
            bool __locked = false;
            try {
                // The wait observes ct; if it is cancelled, control goes straight to finally with
                // __locked still false.
                await _lock.WaitAsync(ct);
                __locked = true;
                // Assigning inside the return lets finally read the result before the caller gets
                // it; ConfigureAwait(false) means the finally block may resume off the captured
                // context.
                return __res = await _client.Post<Belsavio.DataModels.GetReportsRequest, Belsavio.DataModels.GetReportsResponse>("GetReports", "/Report/getReports", arg, false, ct, progress
                ).ConfigureAwait(false);
            } finally {
                // The release is skipped unless this call acquired the lock, so a wait that is
                // cancelled does not free a lock held by another call.
                if (__locked) _lock.Release();
                // Runs after the lock is released, so the next waiting call can proceed while this
                // hook executes.
                OnResponse("GetReports", __res);
            }
        }

        /// <summary>
        /// Posts arg to /Report/getSharedReport, following the same OnRequest, lock, post, release,
        /// OnResponse order as GetReports.
        /// </summary>
        public virtual async Task<Belsavio.DataModels.GetSharedReportResponse> GetSharedReport(Belsavio.DataModels.GetSharedReportRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("GetSharedReport", arg);
            Belsavio.DataModels.GetSharedReportResponse __res = null;
            bool __locked = false;
            try {
                await _lock.WaitAsync(ct);
                __locked = true;
                return __res = await _client.Post<Belsavio.DataModels.GetSharedReportRequest, Belsavio.DataModels.GetSharedReportResponse>("GetSharedReport", "/Report/getSharedReport", arg, false, ct, progress
                ).ConfigureAwait(false);
            } finally {
                if (__locked) _lock.Release();
                OnResponse("GetSharedReport", __res);
            }
        }

        /// <summary>
        /// Posts arg to /Report/protectReports; the response type is System.Null, so OnResponse
        /// receives that typed value or null.
        /// </summary>
        public virtual async Task<System.Null> ProtectReports(Belsavio.DataModels.ProtectReportsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("ProtectReports", arg);
            System.Null __res = null;
            bool __locked = false;
            try {
                await _lock.WaitAsync(ct);
                __locked = true;
                return __res = await _client.Post<Belsavio.DataModels.ProtectReportsRequest, System.Null>("ProtectReports", "/Report/protectReports", arg, false, ct, progress
                ).ConfigureAwait(false);
            } finally {
                if (__locked) _lock.Release();
                OnResponse("ProtectReports", __res);
            }
        }

        /// <summary>
        /// Posts arg to /Report/readReports and returns the ReadReportsResponse, with the same hook
        /// and lock order.
        /// </summary>
        public virtual async Task<Belsavio.DataModels.ReadReportsResponse> ReadReports(Belsavio.DataModels.ReadReportsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("ReadReports", arg);
            Belsavio.DataModels.ReadReportsResponse __res = null;
            bool __locked = false;
            try {
                await _lock.WaitAsync(ct);
                __locked = true;
                return __res = await _client.Post<Belsavio.DataModels.ReadReportsRequest, Belsavio.DataModels.ReadReportsResponse>("ReadReports", "/Report/readReports", arg, false, ct, progress
                ).ConfigureAwait(false);
            } finally {
                if (__locked) _lock.Release();
                OnResponse("ReadReports", __res);
            }
        }

        /// <summary>
        /// Posts arg to /Report/deleteReports with a System.Null response type, like
        /// ProtectReports.
        /// </summary>
        public virtual async Task<System.Null> DeleteReports(Belsavio.DataModels.DeleteReportsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            OnRequest("DeleteReports", arg);
            System.Null __res = null;
            bool __locked = false;
            try {
                await _lock.WaitAsync(ct);
                __locked = true;
                return __res = await _client.Post<Belsavio.DataModels.DeleteReportsRequest, System.Null>("DeleteReports", "/Report/deleteReports", arg, false, ct, progress
                ).ConfigureAwait(false);
            } finally {
                if (__locked) _lock.Release();
                OnResponse("DeleteReports", __res);
            }
        }
    }
}
