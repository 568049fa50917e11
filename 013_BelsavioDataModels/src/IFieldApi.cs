namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="FieldController"/>のAPIを提供する
  /// </summary>
  public interface IFieldApi
  {
    /// <summary>
    /// 指定した座標のフィールド情報の詳細を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetFieldDetailsResponse> GetFieldDetailsAsync(GetFieldDetailsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// フィールドにマーチ
    /// </summary>
    System.Threading.Tasks.Task<MarchResponse> MarchAsync(MarchRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// フィールドボスにマーチ
    /// </summary>
    System.Threading.Tasks.Task<MarchFieldBossResponse> MarchFieldBossAsync(MarchFieldBossRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// フィールドを探索
    /// </summary>
    System.Threading.Tasks.Task<ScoutResponse> ScoutAsync(ScoutRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// フィールドボス情報の取得
    /// </summary>
    System.Threading.Tasks.Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(GetFieldBossAdditionalInfoRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// フィールドボス戦のランキング
    /// </summary>
    System.Threading.Tasks.Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(GetFieldBossAttackRankingsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 同盟員にフィールドボスの救援を要請する
    /// </summary>
    System.Threading.Tasks.Task<System.Null> RequestFieldBossHelpAsync(RequestFieldBossHelpRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 対象サーバーのWebsocketのURLを取得する
    /// </summary>
    System.Threading.Tasks.Task<GetFieldServerUrlResponse> GetFieldServerUrlAsync(GetFieldServerUrlRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 戦争の詳細を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetWarTraceInfoResponse> GetWarTraceInfoAsync(GetWarTraceInfoRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// NPC帝国への攻撃ランキング
    /// </summary>
    System.Threading.Tasks.Task<GetAttackNpcEmpireRankingsResponse> GetAttackNpcEmpireRankingsAsync(GetAttackNpcEmpireRankingsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }
}
