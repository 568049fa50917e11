/*
 * Declares the shop purchase call, which takes a request, a CancellationToken and a progress
 * reporter.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    public interface IShopApi
    {
        /// <summary>
        /// ショップから商品を購入する。
        /// </summary>
        Task<BuyShopItemResponse> BuyShopItemAsync(BuyShopItemRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
