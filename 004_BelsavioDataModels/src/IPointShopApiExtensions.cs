/*
 * Convenience overloads for the point shop. Two reads, the item list and the rotation banners,
 * take no request and are called with a never-cancelled token and no progress reporting. Buying
 * has a pair: one form forwards a prebuilt request, the other builds it from an item id and a
 * quantity. Each method is a stateless one-line forward that returns the implementation's Task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IPointShopApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IPointShopApiExtensions
    {
        /// <summary>
        /// TPショップの商品一覧を取得する。
        /// </summary>
        /// <parameter cref="arg">GetPointShopItemsRequest</parameter>
        /// <returns>GetPointShopItemsResponse</returns>
        public static Task<GetPointShopItemsResponse> GetPointShopItemsAsync(this IPointShopApi api)
        {
            // No request object exists for this read; default(CancellationToken) can never be
            // cancelled and null disables progress reports.
            return api.GetPointShopItemsAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// TPショップの周回範囲一覧を取得する。
        /// </summary>
        /// <parameter cref="arg">GetPointShopRotationBannersRequest</parameter>
        /// <returns>GetPointShopRotationBannersResponse</returns>
        public static Task<GetPointShopRotationBannersResponse> GetPointShopRotationBannersAsync(this IPointShopApi api)
        {
            // Same request-less forwarding as the item list above.
            return api.GetPointShopRotationBannersAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// TPショップで商品を購入する。
        /// </summary>
        /// <parameter cref="arg">BuyPointShopItemsRequest</parameter>
        /// <returns>BuyPointShopItemsResponse</returns>
        public static Task<BuyPointShopItemsResponse> BuyPointShopItemsAsync(this IPointShopApi api, BuyPointShopItemsRequest arg)
        {
            // Forwards the caller's BuyPointShopItemsRequest unchanged.
            return api.BuyPointShopItemsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// TPショップで商品を購入する。
        /// </summary>
        /// <returns>BuyPointShopItemsResponse</returns>
        /// <param name="pointShopItemMasterId">購入するアイテムのID.</param>
        /// <param name="quantity">購入する数量.</param>
        public static Task<BuyPointShopItemsResponse> BuyPointShopItemsAsync(this IPointShopApi api, int pointShopItemMasterId, int quantity, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // pointShopItemMasterId and quantity are both ints, so swapping them still compiles.
            // Keep the id first, matching the BuyPointShopItemsRequest constructor. A quantity of
            // zero or below is not rejected here.
            return api.BuyPointShopItemsAsync(new BuyPointShopItemsRequest(pointShopItemMasterId, quantity), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
