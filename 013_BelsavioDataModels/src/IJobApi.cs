namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="JobController"/>のAPIを提供する
  /// </summary>
  public interface IJobApi
  {
    /// <summary>
    /// 同盟員へ作業の短縮を依頼する。
    /// </summary>
    System.Threading.Tasks.Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(RequestAllianceHelpRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 作業をキャンセルする
    /// </summary>
    System.Threading.Tasks.Task<CancelJobResponse> CancelJobAsync(CancelJobRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 作業を即時完了する
    /// </summary>
    System.Threading.Tasks.Task<CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(CompleteJobInstantlyRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 完了済みジョブの完了情報を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(GetJobCompletionInfoRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ジョブ完了情報の同期を行う
    /// </summary>
    System.Threading.Tasks.Task<SynchronizeJobCompletionResponse> SynchronizeJobCompletionAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
