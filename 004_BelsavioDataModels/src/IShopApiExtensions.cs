using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IShopApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IShopApiExtensions
    {
        /// <summary>
        /// ショップでアイテムを購入する。
        /// </summary>
        /// <parameter cref="arg">BuyShopItemRequest</parameter>
        /// <returns>BuyShopItemResponse</returns>
        public static Task<BuyShopItemResponse> BuyShopItemAsync(this IShopApi api, BuyShopItemRequest arg)
        {
            // The purchase cannot be cancelled once sent.
            return api.BuyShopItemAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ショップでアイテムを購入する。
        /// </summary>
        /// <returns>BuyShopItemResponse</returns>
        /// <param name="itemMasterId">アイテムのマスターID.</param>
        /// <param name="itemMasterType">アイテムのマスタータイプ.</param>
        /// <param name="parameterCode">パラメータコード.</param>
        /// <param name="quantity">数量.</param>
        public static Task<BuyShopItemResponse> BuyShopItemAsync(this IShopApi api, int itemMasterId, ItemMasterType itemMasterType, ParameterCode parameterCode, int quantity, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Four values make up the item: master id, master type, parameter code and quantity,
            // in that order. Quantity is not checked here.
            return api.BuyShopItemAsync(new BuyShopItemRequest(itemMasterId, itemMasterType, parameterCode, quantity), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
