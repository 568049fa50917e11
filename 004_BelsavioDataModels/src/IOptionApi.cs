/*
 * Declares option calls for push notification settings, the daily barrier switch and start time,
 * and the player config. The push notification setter and the player config setter are typed
 * Task<Null>, while the two daily barrier setters return their own response types. The two getters
 * take only a CancellationToken and a progress reporter, with no request object.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// Each member ends with the same CancellationToken and IProgress&lt;float&gt; pair, so
    /// cancellation and progress work the same way for every setting.
    /// </summary>
    public interface IOptionApi
    {
        /// <summary>
        /// プッシュ通知情報を設定します。
        /// </summary>
        Task<Null> SetPushNotificationSettingAsync(SetPushNotificationSettingRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// プッシュ通知情報を取得します。
        /// </summary>
        Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// デイリーバリアの有効・無効設定を変更する
        /// </summary>
        Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(SetDailyBarrierEnabledRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// デイリーバリアの開始時刻を変更する
        /// </summary>
        Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(UpdateDailyBarrierStartTimeRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// プレイヤーコンフィグ設定
        /// </summary>
        Task<Null> SetPlayerConfigAsync(SetPlayerConfigRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// プレイヤーコンフィグ取得
        /// </summary>
        Task<GetPlayerConfigResponse> GetPlayerConfigAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
