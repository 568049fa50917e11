namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="ProfileController"/>のAPIを提供する
  /// </summary>
  public interface IProfileApi
  {
    /// <summary>
    /// プロフィールの紹介メッセージを編集
    /// </summary>
    System.Threading.Tasks.Task<UpdateProfileCommentResponse> UpdateProfileCommentAsync(UpdateProfileCommentRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プロフィール画面向けユーザー基本情報
    /// </summary>
    System.Threading.Tasks.Task<GetUserForProfileResponse> GetUserForProfileAsync(GetUserForProfileRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ユーザーが所持しているメモリアル称号の取得
    /// </summary>
    System.Threading.Tasks.Task<GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(GetUserMemorialTitlesRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ユーザーの選択中のメモリアル称号の更新
    /// </summary>
    System.Threading.Tasks.Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(UpdateUserMemorialTitleRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ユーザーアイコン取得
    /// </summary>
    System.Threading.Tasks.Task<GetAvailableUserIconsResponse> GetAvailableUserIconsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ユーザーアイコンの更新
    /// </summary>
    System.Threading.Tasks.Task<UpdateUserIconResponse> UpdateUserIconAsync(UpdateUserIconRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 同じワールドからユーザーのプロフィールを取得する
    /// </summary>
    System.Threading.Tasks.Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(GetUserOutlineFromWorldRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 他ワールドプレーヤーのプロフィール情報を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(GetUserOutlineFromUniverseRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プレーヤーが捕らえた勇武の一覧を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetCapturedValiantsResponse> GetCapturedValiantsAsync(GetCapturedValiantsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
