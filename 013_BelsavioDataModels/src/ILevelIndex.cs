namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="LevelIndex"/>データのインターフェイス。
  /// </summary>
  public interface ILevelIndex
  {
    /// <summary>
    /// 次のレベルに必要な経験値を取得する。
    /// </summary>
    System.Nullable<long> RequiredExp
    {
      // Null when no next level exists.
      get;
    }
  }

}
