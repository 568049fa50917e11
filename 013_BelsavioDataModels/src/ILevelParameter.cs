namespace Belsavio.DataModels
{
  /// <summary>
  /// レベルや経験値の情報を保持するオブジェクトのインターフェイス。
  /// </summary>
  public interface ILevelParameter
  {
    /// <summary>
    /// 経験値を取得する。
    /// </summary>
    long Exp
    {
      get;
    }

    /// <summary>
    /// レベルを取得する。
    /// </summary>
    int Level
    {
      get;
    }

    /// <summary>
    /// 最大レベルを取得する。
    /// </summary>
    int MaxLevel
    {
      get;
    }

    /// <summary>
    /// 最大レベルでない場合は、次のレベルへの必要な経験値を取得する。
    /// </summary>
    System.Nullable<long> NextExp
    {
      // Null at maximum level; otherwise the experience needed for the next level.
      get;
    }

    /// <summary>
    /// 現在のレベルに必要な所定の経験値を取得する。
    /// </summary>
    long CurrentLevelExp
    {
      // Experience threshold of the current level, usable with NextExp to compute progress.
      get;
    }

    /// <summary>
    /// 最大レベルに必要な経験値を取得する。
    /// </summary>
    long MaxLevelExp
    {
      // Total experience that corresponds to MaxLevel.
      get;
    }
  }
}
