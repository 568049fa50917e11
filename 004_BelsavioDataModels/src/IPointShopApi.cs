/*
 * Declares point shop calls: two reads that take no request object, and a purchase that takes a
 * BuyPointShopItemsRequest.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// All three accept a CancellationToken and an IProgress&lt;float&gt; and return a Task of
    /// their own response type.
    /// </summary>
    public interface IPointShopApi
    {
        /// <summary>
        /// ポイントショップの商品を取得します。
        /// </summary>
        Task<GetPointShopItemsResponse> GetPointShopItemsAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ポイントショップのローテーションバナーを取得します。
        /// </summary>
        Task<GetPointShopRotationBannersResponse> GetPointShopRotationBannersAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ポイントショップの商品を購入します。
        /// </summary>
        Task<BuyPointShopItemsResponse> BuyPointShopItemsAsync(BuyPointShopItemsRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
