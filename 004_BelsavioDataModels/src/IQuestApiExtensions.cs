/*
 * Convenience overloads for the quest calls. Listing quests and the review application take no
 * request and are called with a never-cancelled token and null progress. Collecting a reward,
 * marking a scene read and advancing the main quest each have a pair. One form forwards a prebuilt
 * request; the other wraps a single int id and passes the caller's ct and progress through. Every
 * method is a stateless one-line forward returning the implementation's Task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IQuestApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IQuestApiExtensions
    {
        /// <summary>
        /// クエスト一覧を取得する。
        /// </summary>
        /// <parameter cref="arg">GetQuestsRequest</parameter>
        /// <returns>GetQuestsResponse</returns>
        public static Task<GetQuestsResponse> GetQuestsAsync(this IQuestApi api)
        {
            // This read has no request object, so only the token and progress slots are filled.
            return api.GetQuestsAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// 指定したクエストの報酬を受け取る。
        /// </summary>
        /// <parameter cref="arg">CollectQuestRewardRequest</parameter>
        /// <returns>CollectQuestRewardResponse</returns>
        public static Task<CollectQuestRewardResponse> CollectQuestRewardAsync(this IQuestApi api, CollectQuestRewardRequest arg)
        {
            // Forwards the prebuilt reward request with no cancellation and no progress reporting.
            return api.CollectQuestRewardAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 指定したクエストの報酬を受け取る。
        /// </summary>
        /// <returns>CollectQuestRewardResponse</returns>
        /// <param name="id">クエストのマスターID.</param>
        public static Task<CollectQuestRewardResponse> CollectQuestRewardAsync(this IQuestApi api, int id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The quest master id is wrapped as given; whether the reward is collectable is
            // decided by the implementation, not here.
            return api.CollectQuestRewardAsync(new CollectQuestRewardRequest(id), ct, progress);
        }

        /// <summary>
        /// クエストの場面を既読にする。
        /// </summary>
        /// <parameter cref="arg">ReadFirstSituationRequest</parameter>
        /// <returns>ReadFirstSituationResponse</returns>
        public static Task<ReadFirstSituationResponse> ReadFirstSituationAsync(this IQuestApi api, ReadFirstSituationRequest arg)
        {
            // Same shortcut pattern as the other request-object overloads.
            return api.ReadFirstSituationAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// クエストの場面を既読にする。
        /// </summary>
        /// <returns>ReadFirstSituationResponse</returns>
        /// <param name="id">クエストのマスターID.</param>
        public static Task<ReadFirstSituationResponse> ReadFirstSituationAsync(this IQuestApi api, int id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Wraps the single quest master id; no check is made on its value.
            return api.ReadFirstSituationAsync(new ReadFirstSituationRequest(id), ct, progress);
        }

        /// <summary>
        /// 本編クエストを進める。
        /// </summary>
        /// <parameter cref="arg">NextMainQuestRequest</parameter>
        /// <returns>NextMainQuestResponse</returns>
        public static Task<NextMainQuestResponse> NextMainQuestAsync(this IQuestApi api, NextMainQuestRequest arg)
        {
            // Forwards the prebuilt NextMainQuestRequest untouched.
            return api.NextMainQuestAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 本編クエストを進める。
        /// </summary>
        /// <returns>NextMainQuestResponse</returns>
        /// <param name="questId">クエストマスターID.</param>
        public static Task<NextMainQuestResponse> NextMainQuestAsync(this IQuestApi api, int questId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // questId goes into NextMainQuestRequest unchanged, and ct and progress are handed on
            // as received.
            return api.NextMainQuestAsync(new NextMainQuestRequest(questId), ct, progress);
        }

        /// <summary>
        /// レビュー申請を行う。
        /// </summary>
        /// <parameter cref="arg">ReviewApplicationRequest</parameter>
        /// <returns>ReviewApplicationResponse</returns>
        public static Task<ReviewApplicationResponse> ReviewApplicationAsync(this IQuestApi api)
        {
            // Another request-less call, made with a never-cancelled token and null progress.
            return api.ReviewApplicationAsync(default(CancellationToken), null);
        }
    }
} // namespace Belsavio.DataModels
