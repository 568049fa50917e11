namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="InvitationController"/>のAPIを提供する
  /// </summary>
  public interface IInvitationApi
  {
    /// <summary>
    /// 招待コードアクティベーションを実行
    /// </summary>
    System.Threading.Tasks.Task<ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(ActivateInvitationCodeRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 自分の招待情報を取得
    /// </summary>
    System.Threading.Tasks.Task<GetInvitationInfoResponse> GetInvitationInfoAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
