namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="LoginBonusController"/>のAPIを提供する
  /// </summary>
  public interface ILoginBonusApi
  {
    /// <summary>
    /// ログインボーナスを受け取る。
    /// </summary>
    System.Threading.Tasks.Task<ReadLoginBonusResponse> ReadLoginBonusAsync(ReadLoginBonusRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
