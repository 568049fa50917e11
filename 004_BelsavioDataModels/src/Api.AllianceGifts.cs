/*
 * Sends alliance requests (achievements for the profile page, the applicant list, the gift list,
 * and opening one or all gifts) through the shared _client, one method per endpoint. Every method
 * follows the same order: report the request through OnRequest, wait on the shared _lock so these
 * calls on one instance run one at a time, post to a fixed route, then in finally release the lock
 * and report the result through OnResponse. OnResponse receives null whenever the wait or the post
 * throws, including on cancellation.
 */
namespace Belsavio.DataModels {
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi, IDisposable {
        /// <summary>
        /// OnRequest fires before the lock wait, so it is reported even for a call that is later
        /// cancelled while queued behind another request.
        /// </summary>
        public async Task<GetAllianceAchievementsForAllianceProfilePageResponse> GetAllianceAchievementsForAllianceProfilePage(GetAllianceAchievementsForAllianceProfilePageRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
            OnRequest("GetAllianceAchievementsForAllianceProfilePage", arg);
            // Starts as null so that the finally block has a value to hand OnResponse when the
            // wait or the post fails before any response arrives.
            GetAllianceAchievementsForAllianceProfilePageResponse res = null;
            // Tracks whether WaitAsync succeeded, so a cancelled wait does not release a slot it
            // never took.
            bool acquired = false;
            try
            {
                // If ct is cancelled during the wait, WaitAsync throws, acquired stays false and
                // control goes straight to finally.
                await _lock.WaitAsync(ct);
                acquired = true;
                // The first string is the call's name and the second is the server route; arg, ct
                // and progress are passed through unchanged.
                res = await _client.Post<GetAllianceAchievementsForAllianceProfilePageRequest, GetAllianceAchievementsForAllianceProfilePageResponse>("GetAllianceAchievementsForAllianceProfilePage", "/Alliance/getAllianceAchievementsForAllianceProfilePage", arg, false, ct, progress).ConfigureAwait(false);
                // Returning inside try still runs finally first, so the lock is freed and
                // OnResponse is called before the caller's await resumes.
                return res;
            } finally {
                // This finally block also runs when WaitAsync throws on cancellation. The release
                // happens only if this call acquired the lock.
                if (acquired) _lock.Release();
                // Runs after the lock is released, so another queued call may already be in
                // progress while this response is reported.
                OnResponse("GetAllianceAchievementsForAllianceProfilePage", res);
            }
        }
        public async Task<GetApplicantsResponse> GetApplicants(CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
            OnRequest("GetApplicants", null);
            GetApplicantsResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // Endpoints without input pass null as the body, with System.Null as the request
                // type argument.
                res = await _client.Post<System.Null, GetApplicantsResponse>("GetApplicants", "/Alliance/getApplicants", null, false, ct, progress).ConfigureAwait(false);
                return res;
            } finally {
                if (acquired) _lock.Release();
                OnResponse("GetApplicants", res);
            }
        }
        public async Task<GetAllianceGiftsResponse> GetAllianceGifts(CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
            OnRequest("GetAllianceGifts", null);
            GetAllianceGiftsResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<System.Null, GetAllianceGiftsResponse>("GetAllianceGifts", "/Alliance/getAllianceGifts", null, false, ct, progress).ConfigureAwait(false);
                return res;
            } finally {
                if (acquired) _lock.Release();
                OnResponse("GetAllianceGifts", res);
            }
        }
        public async Task<OpenAllianceGiftsResponse> OpenAllianceGifts(OpenAllianceGiftsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
            OnRequest("OpenAllianceGifts", arg);
            OpenAllianceGiftsResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // Unlike OpenAllAllianceGifts, this call sends the caller's request object, which
                // selects what to open.
                res = await _client.Post<OpenAllianceGiftsRequest, OpenAllianceGiftsResponse>("OpenAllianceGifts", "/Alliance/openAllianceGifts", arg, false, ct, progress).ConfigureAwait(false);
                return res;
            } finally {
                if (acquired) _lock.Release();
                OnResponse("OpenAllianceGifts", res);
            }
        }
        public async Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGifts(CancellationToken ct = default(CancellationToken), IProgress<float> progress = null) {
            OnRequest("OpenAllAllianceGifts", null);
            OpenAllAllianceGiftsResponse res = null;
            bool acquired = false;
            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                // Takes no request body; the route alone asks the server to open all gifts.
                res = await _client.Post<System.Null, OpenAllAllianceGiftsResponse>("OpenAllAllianceGifts", "/Alliance/openAllAllianceGifts", null, false, ct, progress).ConfigureAwait(false);
                return res;
            } finally {
                if (acquired) _lock.Release();
                OnResponse("OpenAllAllianceGifts", res);
            }
        }
    }
}
