/*
 * Posts ranking and ranking-event queries through the shared _client and returns the typed
 * responses. Each method runs the same sequence: it reports the request to OnRequest, waits on the
 * shared _lock, posts to a route with the operation name, the request, a false flag, the token and
 * the progress reporter, then releases the lock and reports to OnResponse in a finally block.
 * Because _lock is shared, these calls queue behind any other call on the same instance that waits
 * on it.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Belsavio.DataModels;
namespace Belsavio.DataModels {
    public partial class Api : global::System.IDisposable, global::ObsCond.Api.IApi, global::ObsCond.Api.ILoginApi, global::ObsCond.Api.IPortableAccountApi, global::ObsCond.Api.ISocialAccountApi, global::ObsCond.Api.IAdminToolsApi, global::ObsCond.Api.IStartupApi, global::ObsCond.Api.ColosseumApi, global::ObsCond.Api.IAllianceApi, global::ObsCond.Api.IAnnouncementApi, global::ObsCond.Api.IApiVip, global::ObsCond.Api.IBlacklistApi, global::ObsCond.Api.IBookmarkApi, global::ObsCond.Api.IChatApi, global::ObsCond.Api.ICityApi, global::ObsCond.Api.ICollaborationApi, global::ObsCond.Api.ITorvatraPaymentApi, global::ObsCond.Api.IFieldApi, global::ObsCond.Api.IHeroApi, global::ObsCond.Api.IInvitationApi, global::ObsCond.Api.IItemApi, global::ObsCond.Api.IJobApi, global::ObsCond.Api.ILoginBonusApi, global::ObsCond.Api.IMasterApi, global::ObsCond.Api.IOptionApi, global::ObsCond.Api.IPaymentApi, global::ObsCond.Api.IPointShopApi, global::ObsCond.Api.IProfileApi, global::ObsCond.Api.IQuestApi, global::ObsCond.Api.IRankingApi, global::ObsCond.Api.IRankingEventApi, global::ObsCond.Api.IReportApi, global::ObsCond.Api.IResearchApi, global::ObsCond.Api.ISerialCodeApi, global::ObsCond.Api.IShopApi, global::ObsCond.Api.ISoldierApi, global::ObsCond.Api.IUpdateApi, global::ObsCond.Api.IWarEventApi, global::ObsCond.Api.IWorldApi {
        /// <summary>
        /// Fetches user achievements by posting the request to /Ranking/getUserAchievements; the
        /// request object is passed to _client unchanged.
        /// </summary>
        public async System.Threading.Tasks.Task<global::Belsavio.DataModels.GetUserAchievementsResponse> GetUserAchievementsAsync(global::Belsavio.DataModels.GetUserAchievementsRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = default(System.IProgress<float>)) {
            // OnRequest runs before the lock wait, so it fires even for a call whose wait is later
            // cancelled or throws.
            OnRequest("GetUserAchievements", arg);
            // Starting from default gives the finally block a value to hand to OnResponse when
            // WaitAsync or Post throws before ret is assigned.
            global::Belsavio.DataModels.GetUserAchievementsResponse ret = default(global::Belsavio.DataModels.GetUserAchievementsResponse);
            bool acquired = false;
            try {
            // If this wait throws, for example on a cancelled token, acquired stays false and the
            // finally block skips the release.
            await _lock.WaitAsync(ct); 
            acquired = true;
                // ConfigureAwait(false) lets the rest of the method, including OnResponse, resume
                // off the caller's synchronization context.
                ret = await _client.Post<global::Belsavio.DataModels.GetUserAchievementsRequest, global::Belsavio.DataModels.GetUserAchievementsResponse>("GetUserAchievements", "/Ranking/getUserAchievements", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
            // The release happens only when this call acquired the lock, so a call whose
            // WaitAsync threw never releases a lock held by another call.
            if (acquired) _lock.Release();
            // Sitting in finally, OnResponse runs on success and on failure; on failure it
            // receives the default value and the exception still propagates afterwards.
            OnResponse("GetUserAchievements", ret);
            }
            // Reached only when both the wait and the post completed without throwing.
            return ret;
        }
        /// <summary>
        /// Fetches alliance achievements from /Ranking/getAllianceAchievements with the same lock
        /// and hook sequence as the user variant.
        /// </summary>
        public async System.Threading.Tasks.Task<global::Belsavio.DataModels.GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(global::Belsavio.DataModels.GetAllianceAchievementsRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = default(System.IProgress<float>)) {
            OnRequest("GetAllianceAchievements", arg);
            global::Belsavio.DataModels.GetAllianceAchievementsResponse ret = default(global::Belsavio.DataModels.GetAllianceAchievementsResponse);
            bool acquired = false;
            try {
            await _lock.WaitAsync(ct); 
            acquired = true;
                ret = await _client.Post<global::Belsavio.DataModels.GetAllianceAchievementsRequest, global::Belsavio.DataModels.GetAllianceAchievementsResponse>("GetAllianceAchievements", "/Ranking/getAllianceAchievements", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
            // The release comes before OnResponse, so the hook never runs while this call holds
            // the lock.
            if (acquired) _lock.Release();
            OnResponse("GetAllianceAchievements", ret);
            }
            return ret;
        }
        /// <summary>
        /// Fetches ranking outlines from /Ranking/getRankingOutlines; the result is whatever
        /// _client.Post deserializes, or default if it throws.
        /// </summary>
        public async System.Threading.Tasks.Task<global::Belsavio.DataModels.GetRankingOutlinesResponse> GetRankingOutlinesAsync(global::Belsavio.DataModels.GetRankingOutlinesRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = default(System.IProgress<float>)) {
            OnRequest("GetRankingOutlines", arg);
            global::Belsavio.DataModels.GetRankingOutlinesResponse ret = default(global::Belsavio.DataModels.GetRankingOutlinesResponse);
            bool acquired = false;
            try {
            await _lock.WaitAsync(ct); 
            acquired = true;
                // The first argument repeats the operation name passed to the hooks, and the route
                // path is the second argument.
                ret = await _client.Post<global::Belsavio.DataModels.GetRankingOutlinesRequest, global::Belsavio.DataModels.GetRankingOutlinesResponse>("GetRankingOutlines", "/Ranking/getRankingOutlines", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
            if (acquired) _lock.Release();
            OnResponse("GetRankingOutlines", ret);
            }
            return ret;
        }
        /// <summary>
        /// Fetches one ranking's detail from /Ranking/getRankingDetail using the same serialized
        /// post sequence.
        /// </summary>
        public async System.Threading.Tasks.Task<global::Belsavio.DataModels.GetRankingDetailResponse> GetRankingDetailAsync(global::Belsavio.DataModels.GetRankingDetailRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = default(System.IProgress<float>)) {
            OnRequest("GetRankingDetail", arg);
            global::Belsavio.DataModels.GetRankingDetailResponse ret = default(global::Belsavio.DataModels.GetRankingDetailResponse);
            bool acquired = false;
            try {
            await _lock.WaitAsync(ct); 
            acquired = true;
                ret = await _client.Post<global::Belsavio.DataModels.GetRankingDetailRequest, global::Belsavio.DataModels.GetRankingDetailResponse>("GetRankingDetail", "/Ranking/getRankingDetail", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
            if (acquired) _lock.Release();
            // A cancelled token still reaches this line, so OnResponse must accept a default
            // response.
            OnResponse("GetRankingDetail", ret);
            }
            return ret;
        }
        /// <summary>
        /// Unlike the other methods, this one posts under /RankingEvent rather than /Ranking, but
        /// it still waits on the same _lock as the ranking calls.
        /// </summary>
        public async System.Threading.Tasks.Task<global::Belsavio.DataModels.GetRankingEventDetailResponse> GetRankingEventDetailAsync(global::Belsavio.DataModels.GetRankingEventDetailRequest arg, System.Threading.CancellationToken ct, System.IProgress<float> progress = default(System.IProgress<float>)) {
            OnRequest("GetRankingEventDetail", arg);
            global::Belsavio.DataModels.GetRankingEventDetailResponse ret = default(global::Belsavio.DataModels.GetRankingEventDetailResponse);
            bool acquired = false;
            try {
            await _lock.WaitAsync(ct); 
            acquired = true;
                ret = await _client.Post<global::Belsavio.DataModels.GetRankingEventDetailRequest, global::Belsavio.DataModels.GetRankingEventDetailResponse>("GetRankingEventDetail", "/RankingEvent/getRankingEventDetail", arg, false, ct, progress).ConfigureAwait(false);
            } finally {
            if (acquired) _lock.Release();
            // As in the other methods, the hook receives default when the event detail request
            // fails.
            OnResponse("GetRankingEventDetail", ret);
            }
            return ret;
        }
}
}
