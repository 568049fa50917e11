/*
 * Convenience overloads for ranking events. Fetching an event's detail and marking its progress
 * read each have a pair. One form forwards a prebuilt request with a never-cancelled token and no
 * progress; the other builds the request from its arguments and passes the caller's ct and
 * progress through. Refreshing the event records and reading the event outlines take no request
 * object at all. Each method is a stateless one-line forward returning the implementation's Task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IRankingEventApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IRankingEventApiExtensions
    {
        /// <summary>
        /// ランキングイベントの詳細を取得する。
        /// </summary>
        /// <parameter cref="arg">GetRankingEventDetailRequest</parameter>
        /// <returns>GetRankingEventDetailResponse</returns>
        public static Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(this IRankingEventApi api, GetRankingEventDetailRequest arg)
        {
            // Forwards the prebuilt detail request with no cancellation and no progress reporting.
            return api.GetRankingEventDetailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ランキングイベントの詳細を取得する。
        /// </summary>
        /// <returns>GetRankingEventDetailResponse</returns>
        /// <param name="id">ID.</param>
        public static Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(this IRankingEventApi api, int id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The event id is wrapped as given.
            return api.GetRankingEventDetailAsync(new GetRankingEventDetailRequest(id), ct, progress);
        }

        /// <summary>
        /// ランキングイベントの進捗を既読にする。
        /// </summary>
        /// <parameter cref="arg">ReadRankingEventProgressRequest</parameter>
        /// <returns>ReadRankingEventProgressResponse</returns>
        public static Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(this IRankingEventApi api, ReadRankingEventProgressRequest arg)
        {
            // Same shortcut pattern for marking progress read.
            return api.ReadRankingEventProgressAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ランキングイベントの進捗を既読にする。
        /// </summary>
        /// <returns>ReadRankingEventProgressResponse</returns>
        /// <param name="id">ID.</param>
        /// <param name="milestoneIndex">ID.</param>
        /// <param name="readRanking">ランキング報酬獲得状況.</param>
        public static Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(this IRankingEventApi api, int id, int? milestoneIndex, bool readRanking, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // id, milestoneIndex and readRanking go into the request in this order. milestoneIndex
            // is nullable, so null is a valid value passed on as is rather than being turned into
            // index 0.
            return api.ReadRankingEventProgressAsync(new ReadRankingEventProgressRequest(id, milestoneIndex, readRanking), ct, progress);
        }

        /// <summary>
        /// ランキングイベントの記録情報を再取得する。
        /// </summary>
        /// <parameter cref="arg">UpdateRankingEventsRequest</parameter>
        /// <returns>UpdateRankingEventsResponse</returns>
        public static Task<UpdateRankingEventsResponse> UpdateRankingEventsAsync(this IRankingEventApi api)
        {
            // Request-less refresh, made with a never-cancelled token and null progress.
            return api.UpdateRankingEventsAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// ランキングイベントのサマリーを取得する。
        /// </summary>
        /// <parameter cref="arg">GetRankingEventOutlinesRequest</parameter>
        /// <returns>GetRankingEventOutlinesResponse</returns>
        public static Task<GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(this IRankingEventApi api)
        {
            // Request-less outline read, forwarded the same way.
            return api.GetRankingEventOutlinesAsync(default(CancellationToken), null);
        }
    }
} // namespace Belsavio.DataModels
