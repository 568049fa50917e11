/*
 * Convenience overloads for the payment calls: buying an item, fetching the lineup, syncing the
 * recommended lineup, reading coin charge details and setting a birth date. Each pair has one form
 * that forwards a prebuilt request with a never-cancelled token and no progress reporting. The
 * other form builds the request from its arguments and passes the caller's ct and progress through
 * unchanged. The methods are stateless one-line forwards, so the returned Task is the
 * implementation's own.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IPaymentApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IPaymentApiExtensions
    {
        /// <summary>
        /// 居城でアイテムを購入する。
        /// 購入する際のパラメータを渡しても、現在売っているSKU且つ正常な価格で購入できなければエラー。
        /// </summary>
        /// <parameter cref="arg">BuySkuItemRequest</parameter>
        /// <returns>BuySkuItemResponse</returns>
        public static Task<BuySkuItemResponse> BuySkuItemAsync(this IPaymentApi api, BuySkuItemRequest arg)
        {
            // Forwards the caller's BuySkuItemRequest untouched, with no way to cancel or report
            // progress.
            return api.BuySkuItemAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 居城でアイテムを購入する。
        /// 購入する際のパラメータを渡しても、現在売っているSKU且つ正常な価格で購入できなければエラー。
        /// </summary>
        /// <returns>BuySkuItemResponse</returns>
        /// <param name="purchase">購入時のパラメータ.</param>
        public static Task<BuySkuItemResponse> BuySkuItemAsync(this IPaymentApi api, Purchase purchase, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The Purchase is wrapped in a BuySkuItemRequest without inspection. Whether the SKU
            // and price are accepted is decided behind IPaymentApi, not here.
            return api.BuySkuItemAsync(new BuySkuItemRequest(purchase), ct, progress);
        }

        /// <summary>
        /// 居城で購入できるアイテムのラインナップを取得する。
        /// </summary>
        /// <parameter cref="arg">GetSkuLineupRequest</parameter>
        /// <returns>GetSkuLineupResponse</returns>
        public static Task<GetSkuLineupResponse> GetSkuLineupAsync(this IPaymentApi api, GetSkuLineupRequest arg)
        {
            // Same shortcut pattern as the other request-object overloads.
            return api.GetSkuLineupAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 居城で購入できるアイテムのラインナップを取得する。
        /// </summary>
        /// <returns>GetSkuLineupResponse</returns>
        /// <param name="option">SKU取得オプション.</param>
        public static Task<GetSkuLineupResponse> GetSkuLineupAsync(this IPaymentApi api, GetSkuLineupOption option, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The GetSkuLineupOption value goes into the request as given; no default option is
            // substituted.
            return api.GetSkuLineupAsync(new GetSkuLineupRequest(option), ct, progress);
        }

        /// <summary>
        /// 購入できるアイテムの推奨ラインナップを取得する。
        /// </summary>
        /// <parameter cref="arg">SynchronizeRecommendedLineupRequest</parameter>
        /// <returns>SynchronizeRecommendedLineupResponse</returns>
        public static Task<SynchronizeRecommendedLineupResponse> SynchronizeRecommendedLineupAsync(this IPaymentApi api)
        {
            // This call takes no request object, so only the token and progress slots are filled.
            return api.SynchronizeRecommendedLineupAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// 絶対返戦歌購入詳細情報を取得する。
        /// </summary>
        /// <parameter cref="arg">GetChargeCoinDetailRequest</parameter>
        /// <returns>GetChargeCoinDetailResponse</returns>
        public static Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync(this IPaymentApi api)
        {
            // Another request-less read with the same never-cancelled token and null progress.
            return api.GetChargeCoinDetailAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// プレイヤーが課金するのに必要な情報を提供する。
        /// </summary>
        /// <parameter cref="arg">SetBirthDateRequest</parameter>
        /// <returns>SetBirthDateResponse</returns>
        public static Task<SetBirthDateResponse> SetBirthDateAsync(this IPaymentApi api, SetBirthDateRequest arg)
        {
            // Forwards a prebuilt SetBirthDateRequest with no cancellation and no progress.
            return api.SetBirthDateAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// プレイヤーが課金するのに必要な情報を提供する。
        /// </summary>
        /// <returns>SetBirthDateResponse</returns>
        /// <param name="year">西暦の年.</param>
        /// <param name="month">月(1~12).</param>
        /// <param name="day">日(1~31).</param>
        public static Task<SetBirthDateResponse> SetBirthDateAsync(this IPaymentApi api, int year, int month, int day, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // year, month and day are three adjacent ints, so swapping two of them still compiles.
            // Keep the order year, month, day in step with the SetBirthDateRequest constructor. No
            // range check happens here: month 13 or 31 February is passed on unchanged.
            return api.SetBirthDateAsync(new SetBirthDateRequest(year, month, day), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
