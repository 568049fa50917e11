/*
 * Four alliance queries (recommended list, search, detail and the achievements page) each send a
 * POST through the shared _client to a fixed path under /Alliance. Every method follows the same
 * sequence. It calls OnRequest with its name and argument, then waits on the shared _lock so that
 * calls through this object run one at a time. It then posts, and in finally releases the lock and
 * calls OnResponse, so OnResponse runs even when waiting or posting throws.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using OrangeCube;

namespace Belsavio.DataModels {
    public partial class Api : IApi, ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, 
            ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, 
            ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, 
            ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi,
            IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi,
            IWorldApi, IDisposable {

        /// <summary>
        /// With no request body, the type argument is Null and the payload is null.
        /// </summary>
        public  async Task<GetRecommendedAllianceResponse> GetRecommendedAlliance(CancellationToken ct, IProgress<float> progress = null) {
            OnRequest("GetRecommendedAlliance", null);
            GetRecommendedAllianceResponse result = null;
            // This flag stays false if WaitAsync throws, for example on a cancelled token, so
            // finally does not release a lock this call never took.
            bool acquired = false;
            try {
                await _lock.WaitAsync(ct);
                acquired = true;
                // ConfigureAwait(false) lets the finally block and OnResponse run on a thread-pool
                // thread rather than the caller's context.
                result = await _client.Post<Null, GetRecommendedAllianceResponse>("GetRecommendedAlliance", "/Alliance/getRecommendedAlliance", null, false, ct, progress).ConfigureAwait(false);
            } finally {
                // The lock is released only if this call acquired it and its count is zero, so a
                // second release can never raise the count above zero.
                if (acquired && _lock.CurrentCount == 0) _lock.Release();
                // When the wait or the post fails, this still runs with result null, and the
                // exception propagates afterwards.
                OnResponse("GetRecommendedAlliance", result);
            }
            // This is reached only if nothing threw, and it returns whatever Post produced.
            return result;
        }
    
        /// <summary>
        /// arg is passed to Post as given; this method does not check it for null.
        /// </summary>
        public  async Task<SearchAllianceResponse> SearchAlliance(SearchAllianceRequest arg, CancellationToken ct, IProgress<float> progress = null) {
            OnRequest("SearchAlliance", arg);
            SearchAllianceResponse result = null;
            bool acquired = false;
            try {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<SearchAllianceRequest, SearchAllianceResponse>("SearchAlliance", "/Alliance/searchAlliance", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
                if (acquired && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("SearchAlliance", result);
            }
            return result;
        }
    
        /// <summary>
        /// This method has the same flow as SearchAlliance; only the request and response types and
        /// the path differ.
        /// </summary>
        public  async Task<GetAllianceDetailResponse> GetAllianceDetail(GetAllianceDetailRequest arg, CancellationToken ct, IProgress<float> progress = null) {
            OnRequest("GetAllianceDetail", arg);
            GetAllianceDetailResponse result = null;
            bool acquired = false;
            try {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<GetAllianceDetailRequest, GetAllianceDetailResponse>("GetAllianceDetail", "/Alliance/getAllianceDetail", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
                if (acquired && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("GetAllianceDetail", result);
            }
            return result;
        }
    
        /// <summary>
        /// Like GetRecommendedAlliance, this sends a null Null body.
        /// </summary>
        public  async Task<GetAllianceAchievementsForAlliancePageResponse> GetAllianceAchievementsForAlliancePage(CancellationToken ct, IProgress<float> progress = null) {
            OnRequest("GetAllianceAchievementsForAlliancePage", null);
            GetAllianceAchievementsForAlliancePageResponse result = null;
            bool acquired = false;
            try {
                await _lock.WaitAsync(ct);
                acquired = true;
                result = await _client.Post<Null, GetAllianceAchievementsForAlliancePageResponse>("GetAllianceAchievementsForAlliancePage", "/Alliance/getAllianceAchievementsForAlliancePage", null, false, ct, progress).ConfigureAwait(false);
            } finally {
                if (acquired && _lock.CurrentCount == 0) _lock.Release();
                OnResponse("GetAllianceAchievementsForAlliancePage", result);
            }
            return result;
        }
    }    
}
