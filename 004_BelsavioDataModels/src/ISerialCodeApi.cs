/*
 * Declares serial code calls: reading a campaign's detail and sending a code. Each takes a
 * request, a CancellationToken and a progress reporter.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    public interface ISerialCodeApi
    {
        /// <summary>
        /// シリアルコードキャンペーンの詳細を取得する
        /// </summary>
        Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(GetSerialCodeCampaignDetailRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// シリアルコードを送信する
        /// </summary>
        Task<SendSerialCodeResponse> SendSerialCodeAsync(SendSerialCodeRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
