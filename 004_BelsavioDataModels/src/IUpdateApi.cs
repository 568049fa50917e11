using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// クライアントを更新する API を定義するインターフェイスです。
    /// </summary>
    public interface IUpdateApi
    {
        /// <summary>
        /// クライアントの状態をサーバーと更新します
        /// </summary>
        Task<PollResponse> PollAsync(PollRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// クライアントに配信するコンテンツを更新します
        /// </summary>
        Task<SynchronizeResponse> SynchronizeAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// クライアントの現在時刻を更新します
        /// </summary>
        Task<SynchronizeTimeResponse> SynchronizeTimeAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
