using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// クエストに関するAPI定義
    /// </summary>
    public interface IQuestApi
    {
        /// <summary>
        /// クエストを取得します。
        /// </summary>
        Task<GetQuestsResponse> GetQuestsAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 指定したクエストの報酬を受領します。
        /// </summary>
        Task<CollectQuestRewardResponse> CollectQuestRewardAsync(CollectQuestRewardRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 初動状況を既読にします。
        /// </summary>
        Task<ReadFirstSituationResponse> ReadFirstSituationAsync(ReadFirstSituationRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 次のメインクエストを表示する
        /// </summary>
        Task<NextMainQuestResponse> NextMainQuestAsync(NextMainQuestRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// アプリケーションのレビューを行う。
        /// </summary>
        Task<ReviewApplicationResponse> ReviewApplicationAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
