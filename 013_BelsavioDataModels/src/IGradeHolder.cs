namespace Belsavio.DataModels
{
  /// <summary>
  /// グレード（レアリティやレベル）を持つクラスのインターフェイス。
  /// </summary>
  public interface IGradeHolder
  {
    /// <summary>
    /// グレードを取得する。
    /// </summary>
    int Grade
    {
      // Grade covers both rarity and level, so its meaning depends on the implementing class.
      get;
    }

  }

}
