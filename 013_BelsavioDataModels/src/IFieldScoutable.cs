namespace Belsavio.DataModels
{
  /// <summary>
  /// フィールドで探索を行えるもの。
  /// </summary>
  public interface IFieldScoutable
  {
    /// <summary>
    /// ディテールの座標を取得する。
    /// </summary>
    PositionIndex Position
    {
      get;
    }
    /// <summary>
    /// 探索に必要な費用を取得する。
    /// </summary>
    ParameterIndexedValue ScoutCost
    {
      get;
    }
    /// <summary>
    /// 集結攻撃に必要な費用を取得する。
    /// </summary>
    ParameterIndexedValue RallyAttackCost
    {
      // Separate from ScoutCost, so one target can price scouting and rally attacks differently.
      get;
    }
    /// <summary>
    /// 探索の対象として適切かどうかの事前検証を行い結果を返す。
    /// </summary>
    FieldDetailScoutProperTargetValidation Validate();
  }

}
