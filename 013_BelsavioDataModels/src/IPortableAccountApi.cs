namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="PortableAccountController"/>のAPIを提供する
  /// </summary>
  public interface IPortableAccountApi
  {
    /// <summary>
    /// ポータブルアカウントでのログイン
    /// </summary>
    System.Threading.Tasks.Task<LoginPortableAccountResponse> LoginPortableAccountAsync(LoginPortableAccountRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポータブルアカウントにユーザーを紐付ける
    /// </summary>
    System.Threading.Tasks.Task<RegisterPortableAccountResponse> RegisterPortableAccountAsync(RegisterPortableAccountRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポータブルアカウント情報を取得
    /// </summary>
    System.Threading.Tasks.Task<GetPortableAccountResponse> GetPortableAccountAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポータブルアカウント情報の認証
    /// </summary>
    System.Threading.Tasks.Task<AuthenticatePortableAccountResponse> AuthenticatePortableAccountAsync(AuthenticatePortableAccountRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポータブルアカウントのIDを変更
    /// </summary>
    System.Threading.Tasks.Task<ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(ChangePortableAccountIdRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポータブルアカウントのパスワードを変更
    /// </summary>
    System.Threading.Tasks.Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(ChangePortableAccountPasswordRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
