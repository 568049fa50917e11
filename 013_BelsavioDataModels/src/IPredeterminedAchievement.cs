namespace Belsavio.DataModels
{
  /// <summary>
  /// 達成状況を持つもののインターフェイス。
  /// </summary>
  internal interface IPredeterminedAchievement
  {
    /// <summary>
    /// 戦力の達成を取得する。
    /// </summary>
    AchievementRanking PowerAchievement
    {
      // Power achievement, one of four achievement rankings kept side by side.
      get;
    }
    /// <summary>
    /// フィールドボス撃破の達成を取得する。
    /// </summary>
    AchievementRanking FieldBossKillsAchievement
    {
      get;
    }
    /// <summary>
    /// 攻撃で兵士撃破による達成を取得する。
    /// </summary>
    AchievementRanking SoldierKillsAchievementByAttack
    {
      // Attack and defense soldier kills are counted as separate achievements.
      get;
    }
    /// <summary>
    /// 防衛で兵士撃破による達成を取得する。
    /// </summary>
    AchievementRanking SoldierKillsAchievementByDefense
    {
      get;
    }
  }

}
