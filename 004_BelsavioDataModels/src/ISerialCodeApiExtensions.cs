/*
 * Convenience overloads for serial-code campaigns: reading a campaign's detail and sending a code.
 * Each has a pair. One form forwards a prebuilt request with a never-cancelled token and null
 * progress; the other builds the request from its arguments and passes the caller's ct and
 * progress through. Neither method checks its inputs or keeps state, and each returns the
 * implementation's Task as is.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ISerialCodeApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class ISerialCodeApiExtensions
    {
        /// <summary>
        /// シリアルコードキャンペーンの詳細を取得する。
        /// </summary>
        /// <parameter cref="arg">GetSerialCodeCampaignDetailRequest</parameter>
        /// <returns>GetSerialCodeCampaignDetailResponse</returns>
        public static Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(this ISerialCodeApi api, GetSerialCodeCampaignDetailRequest arg)
        {
            // Forwards the prebuilt campaign-detail request with no cancellation and no progress
            // reporting.
            return api.GetSerialCodeCampaignDetailAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// シリアルコードキャンペーンの詳細を取得する。
        /// </summary>
        /// <returns>GetSerialCodeCampaignDetailResponse</returns>
        /// <param name="id">ID.</param>
        public static Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(this ISerialCodeApi api, int id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The campaign id is wrapped as given.
            return api.GetSerialCodeCampaignDetailAsync(new GetSerialCodeCampaignDetailRequest(id), ct, progress);
        }

        /// <summary>
        /// シリアルコードを送る。
        /// </summary>
        /// <parameter cref="arg">SendSerialCodeRequest</parameter>
        /// <returns>SendSerialCodeResponse</returns>
        public static Task<SendSerialCodeResponse> SendSerialCodeAsync(this ISerialCodeApi api, SendSerialCodeRequest arg)
        {
            // Same shortcut pattern for sending a serial code.
            return api.SendSerialCodeAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// シリアルコードを送る。
        /// </summary>
        /// <returns>SendSerialCodeResponse</returns>
        /// <param name="campaignId">シリアルコードキャンペーンID.</param>
        /// <param name="serialCode">シリアルコード.</param>
        public static Task<SendSerialCodeResponse> SendSerialCodeAsync(this ISerialCodeApi api, int campaignId, string serialCode, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // campaignId comes before serialCode in SendSerialCodeRequest. The code string is
            // passed unchanged, with no trimming or case change here.
            return api.SendSerialCodeAsync(new SendSerialCodeRequest(campaignId, serialCode), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
