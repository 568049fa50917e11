/*
 * Convenience overloads for the permanent ranking calls: outlines, detail, and user and alliance
 * achievements. Each pair has a shortcut that forwards a prebuilt request with a never-cancelled
 * token and no progress reporting. The other form builds the request from its arguments, in the
 * constructor's order, and passes the caller's ct and progress through. No argument is checked or
 * defaulted here, so nulls reach the request constructors unchanged. The returned Task is the
 * implementation's own.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IRankingApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IRankingApiExtensions
    {
        /// <summary>
        /// 常設ランキングのサマリーを取得する。
        /// </summary>
        /// <parameter cref="arg">GetRankingOutlinesRequest</parameter>
        /// <returns>GetRankingOutlinesResponse</returns>
        public static Task<GetRankingOutlinesResponse> GetRankingOutlinesAsync(this IRankingApi api, GetRankingOutlinesRequest arg)
        {
            // Forwards the caller's GetRankingOutlinesRequest with no way to cancel.
            return api.GetRankingOutlinesAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 常設ランキングのサマリーを取得する。
        /// </summary>
        /// <returns>GetRankingOutlinesResponse</returns>
        /// <param name="rankingType">ランキング種別 (指定しない場合は全種別).</param>
        /// <param name="periodType">集計期間 (指定しない場合は全種別).</param>
        public static Task<GetRankingOutlinesResponse> GetRankingOutlinesAsync(this IRankingApi api, RankingType? rankingType, PeriodType? periodType, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Both filters are nullable enums; a null is passed as is, and the parameter docs read
            // it as all types. For example, (null, null) asks for every ranking type and every
            // period, while (someType, null) narrows only the ranking type.
            return api.GetRankingOutlinesAsync(new GetRankingOutlinesRequest(rankingType, periodType), ct, progress);
        }

        /// <summary>
        /// 常設ランキングの詳細を取得する。
        /// </summary>
        /// <parameter cref="arg">GetRankingDetailRequest</parameter>
        /// <returns>GetRankingDetailResponse</returns>
        public static Task<GetRankingDetailResponse> GetRankingDetailAsync(this IRankingApi api, GetRankingDetailRequest arg)
        {
            // Same shortcut pattern for the ranking detail.
            return api.GetRankingDetailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 常設ランキングの詳細を取得する。
        /// </summary>
        /// <returns>GetRankingDetailResponse</returns>
        /// <param name="id">ID.</param>
        public static Task<GetRankingDetailResponse> GetRankingDetailAsync(this IRankingApi api, int id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The single id is wrapped as given.
            return api.GetRankingDetailAsync(new GetRankingDetailRequest(id), ct, progress);
        }

        /// <summary>
        /// ユーザーの成績を取得する。
        /// </summary>
        /// <parameter cref="arg">GetUserAchievementsRequest</parameter>
        /// <returns>GetUserAchievementsResponse</returns>
        public static Task<GetUserAchievementsResponse> GetUserAchievementsAsync(this IRankingApi api, GetUserAchievementsRequest arg)
        {
            // Forwards the prebuilt achievements request unchanged.
            return api.GetUserAchievementsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザーの成績を取得する。
        /// </summary>
        /// <returns>GetUserAchievementsResponse</returns>
        /// <param name="worldId">ワールドID （省略時: 自分のユーザー情報を取得する）.</param>
        /// <param name="userId">対象ユーザーID （省略時: 自分のユーザー情報を取得する）. worldIdが指定されている場合は指定しないとエラー.</param>
        public static Task<GetUserAchievementsResponse> GetUserAchievementsAsync(this IRankingApi api, int? worldId, int userId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // worldId may be null, but userId here is a plain int and cannot be left out. Both go
            // into GetUserAchievementsRequest in this order.
            return api.GetUserAchievementsAsync(new GetUserAchievementsRequest(worldId, userId), ct, progress);
        }

        /// <summary>
        /// 連盟の成績を取得する。
        /// </summary>
        /// <parameter cref="arg">GetAllianceAchievementsRequest</parameter>
        /// <returns>GetAllianceAchievementsResponse</returns>
        public static Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(this IRankingApi api, GetAllianceAchievementsRequest arg)
        {
            // Same shortcut pattern for alliance achievements.
            return api.GetAllianceAchievementsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 連盟の成績を取得する。
        /// </summary>
        /// <returns>GetAllianceAchievementsResponse</returns>
        /// <param name="worldId">ワールドID （省略時: 自分のユーザー情報を取得する）.</param>
        /// <param name="allianceId">対象連盟ID.</param>
        public static Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(this IRankingApi api, int? worldId, int allianceId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // worldId is nullable and allianceId is a plain int; they are passed in this order
            // without checks.
            return api.GetAllianceAchievementsAsync(new GetAllianceAchievementsRequest(worldId, allianceId), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
