/*
 * Declares ranking calls that read outlines, read one ranking in detail, and read achievements for
 * a given user or alliance. All four members take a request object, a CancellationToken and an
 * IProgress<float>, and return a Task of their own response type.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.DataModels
{
    /// <summary>
    /// User achievements and alliance achievements are separate members with separate request
    /// types.
    /// </summary>
    public interface IRankingApi
    {
        /// <summary>
        /// ランキング概要を取得する。
        /// </summary>
        Task<GetRankingOutlinesResponse> GetRankingOutlinesAsync(GetRankingOutlinesRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// ランキングの詳細を取得する。
        /// </summary>
        Task<GetRankingDetailResponse> GetRankingDetailAsync(GetRankingDetailRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// 指定された都市の称号を取得する。
        /// </summary>
        Task<GetUserAchievementsResponse> GetUserAchievementsAsync(GetUserAchievementsRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// 指定されたアライアンスの称号を取得する。
        /// </summary>
        Task<GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(GetAllianceAchievementsRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
