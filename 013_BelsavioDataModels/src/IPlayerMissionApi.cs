namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="PlayerMissionController"/>のAPIを提供する
  /// </summary>
  public interface IPlayerMissionApi
  {
    /// <summary>
    /// プレーヤーミッションの情報を取得
    /// </summary>
    System.Threading.Tasks.Task<GetPlayerMissionsResponse> GetPlayerMissionsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プレーヤーミッションの報酬を受け取る
    /// </summary>
    System.Threading.Tasks.Task<CollectPlayerMissionRewardsResponse> CollectPlayerMissionRewardsAsync(CollectPlayerMissionRewardsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
