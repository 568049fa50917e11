/*
 * Declares payment calls: buying an SKU item, reading the SKU lineup, synchronizing the
 * recommended lineup, reading the charge coin detail and setting a birth date.
 * SynchronizeRecommendedLineupAsync and GetChargeCoinDetailAsync take no request object, while the
 * others pass one ahead of the CancellationToken and progress reporter.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// Every member returns a Task of its own response type.
    /// </summary>
    public interface IPaymentApi
    {
        /// <summary>
        /// SKU の商品を購入します。
        /// </summary>
        Task<BuySkuItemResponse> BuySkuItemAsync(BuySkuItemRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// SKU のラインナップを取得します。
        /// </summary>
        Task<GetSkuLineupResponse> GetSkuLineupAsync(GetSkuLineupRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// おすすめのラインナップを同期します。
        /// </summary>
        Task<SynchronizeRecommendedLineupResponse> SynchronizeRecommendedLineupAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 有償コインの詳細を取得します。
        /// </summary>
        Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 生年月日を設定します。
        /// </summary>
        Task<SetBirthDateResponse> SetBirthDateAsync(SetBirthDateRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
