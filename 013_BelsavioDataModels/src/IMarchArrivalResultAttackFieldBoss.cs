namespace Belsavio.DataModels
{
  /// <summary>
  /// フィールドボスに対する攻撃が到着した結果を表す、マーチの到着結果になる追加の結果。
  /// </summary>
  public interface IMarchArrivalResultAttackFieldBoss
  {
    /// <summary>
    /// 対象のフィールドボスのマスターデータを取得する。
    /// </summary>
    FieldBossMaster FieldBossMaster
    {
      get;
    }
    /// <summary>
    /// フィールドボスのライフへのダメージを配列で取得する。
    /// </summary>
    LifeDamage[] LifeDamages
    {
      // One entry per life gauge of the boss that was damaged.
      get;
    }
  }

}
