/*
 * Convenience overloads for the option calls. Each one either forwards a ready-made request
 * object, or builds that request from loose arguments and passes it on with the caller's token and
 * progress sink. Nothing here keeps state or awaits, so the Task returned is exactly the one the
 * IOptionApi implementation returns. An exception thrown while building the request, or before
 * that method returns, reaches the caller directly rather than inside the Task. Setting push
 * notifications, enabling the daily barrier, moving its start time and setting player config each
 * have such a pair. The two reads take no request at all.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IOptionApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IOptionApiExtensions
    {
        /// <summary>
        /// プッシュ通知設定を更新する。
        /// </summary>
        /// <parameter cref="arg">SetPushNotificationSettingRequest</parameter>
        /// <returns>void</returns>
        public static Task SetPushNotificationSettingAsync(this IOptionApi api, SetPushNotificationSettingRequest arg)
        {
            // default(CancellationToken) is a token that can never be cancelled, and null means no
            // progress values are reported. A caller of this shortcut therefore has no way to stop
            // the call or observe its progress; use the longer overload for either.
            return api.SetPushNotificationSettingAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// プッシュ通知設定を更新する。
        /// </summary>
        /// <returns>void</returns>
        /// <param name="parameter">push notification settings.</param>
        public static Task SetPushNotificationSettingAsync(this IOptionApi api, System.Collections.Generic.IEnumerable<PushNotificationSetting> settings, SleepModeOption sleepModeOption, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // settings and sleepModeOption go into the request constructor exactly as given. An
            // empty sequence or a null is not checked here and reaches
            // SetPushNotificationSettingRequest unchanged. ct and progress are handed on
            // untouched, so honouring cancellation is left to the implementation.
            return api.SetPushNotificationSettingAsync(new SetPushNotificationSettingRequest(settings, sleepModeOption), ct, progress);
        }

        /// <summary>
        /// プッシュ通知設定を取得する。
        /// </summary>
        /// <parameter cref="arg">GetPushNotificationSettingRequest</parameter>
        /// <returns>GetPushNotificationSettingResponse</returns>
        public static Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(this IOptionApi api)
        {
            // This read has no request object, so only the token and progress slots are filled,
            // with the same never-cancelled token and null progress as the other shortcuts.
            return api.GetPushNotificationSettingAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// 日課バリアを有効/無効にする。
        /// </summary>
        /// <parameter cref="arg">SetDailyBarrierEnabledRequest</parameter>
        /// <returns>SetDailyBarrierEnabledResponse</returns>
        public static Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(this IOptionApi api, SetDailyBarrierEnabledRequest arg)
        {
            // Same forwarding as the other request-object shortcuts; the
            // SetDailyBarrierEnabledResponse comes straight back from the implementation.
            return api.SetDailyBarrierEnabledAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 日課バリアを有効/無効にする。
        /// </summary>
        /// <returns>SetDailyBarrierEnabledResponse</returns>
        /// <param name="parameter">daily barrier settings.</param>
        public static Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(this IOptionApi api, bool enabled, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Both turning the barrier on (true) and turning it off (false) go through this one
            // call, wrapped in a SetDailyBarrierEnabledRequest.
            return api.SetDailyBarrierEnabledAsync(new SetDailyBarrierEnabledRequest(enabled), ct, progress);
        }

        /// <summary>
        /// 日課バリア計測開始時刻を更新する。
        /// </summary>
        /// <parameter cref="arg">UpdateDailyBarrierStartTimeRequest</parameter>
        /// <returns>UpdateDailyBarrierStartTimeResponse</returns>
        public static Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(this IOptionApi api, UpdateDailyBarrierStartTimeRequest arg)
        {
            // Forwards an already built start-time request with no cancellation and no progress
            // reporting.
            return api.UpdateDailyBarrierStartTimeAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 日課バリア計測開始時刻を更新する。
        /// </summary>
        /// <returns>UpdateDailyBarrierStartTimeResponse</returns>
        /// <param name="parameter">daily barrier settings.</param>
        public static Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(this IOptionApi api, TimeOfDay startTime, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The single TimeOfDay is wrapped as is; no range or format check on startTime happens
            // in this method.
            return api.UpdateDailyBarrierStartTimeAsync(new UpdateDailyBarrierStartTimeRequest(startTime), ct, progress);
        }

        /// <summary>
        /// プレイヤー設定を更新する。
        /// </summary>
        /// <parameter cref="arg">SetPlayerConfigRequest</parameter>
        /// <returns>void</returns>
        public static Task SetPlayerConfigAsync(this IOptionApi api, SetPlayerConfigRequest arg)
        {
            // Same shortcut pattern; the returned Task carries no result value, so completion is
            // the only outcome a caller sees.
            return api.SetPlayerConfigAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// プレイヤー設定を更新する。
        /// </summary>
        /// <returns>void</returns>
        /// <param name="config">プレイヤー設定.</param>
        public static Task SetPlayerConfigAsync(this IOptionApi api, PlayerConfig config, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The PlayerConfig instance is passed into SetPlayerConfigRequest as given, and a null
            // config is not rejected here.
            return api.SetPlayerConfigAsync(new SetPlayerConfigRequest(config), ct, progress);
        }

        /// <summary>
        /// プレイヤー設定を取得する。
        /// </summary>
        /// <parameter cref="arg">GetPlayerConfigRequest</parameter>
        /// <returns>GetPlayerConfigResponse</returns>
        public static Task<GetPlayerConfigResponse> GetPlayerConfigAsync(this IOptionApi api)
        {
            // No request object exists for this read; only the never-cancelled token and null
            // progress are supplied.
            return api.GetPlayerConfigAsync(default(CancellationToken), null);
        }
    }
} // namespace Belsavio.DataModels
