namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="OptionController"/>のAPIを提供する
  /// </summary>
  public interface IOptionApi
  {
    /// <summary>
    /// プッシュ設定を更新する
    /// </summary>
    System.Threading.Tasks.Task<System.Null> SetPushNotificationSettingAsync(SetPushNotificationSettingRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プッシュ設定を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetPushNotificationSettingResponse> GetPushNotificationSettingAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// デイリーバリアを有効/無効にする
    /// </summary>
    System.Threading.Tasks.Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabledAsync(SetDailyBarrierEnabledRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// デイリーバリアの開始時刻を更新する
    /// </summary>
    System.Threading.Tasks.Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTimeAsync(UpdateDailyBarrierStartTimeRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プレーヤー設定を設定する。
    /// </summary>
    System.Threading.Tasks.Task<System.Null> SetPlayerConfigAsync(SetPlayerConfigRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プレーヤー設定を取得する。
    /// </summary>
    System.Threading.Tasks.Task<GetPlayerConfigResponse> GetPlayerConfigAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
