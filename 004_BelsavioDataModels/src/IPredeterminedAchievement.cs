using Common.Utils;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    /// <summary>
    /// 確定的に順位を決定できる成績を識別します。
    /// </summary>
    internal interface IPredeterminedAchievement
    {
        /// <summary>
        /// 戦力の成績を返します。
        /// </summary>
        AchievementRanking PowerAchievement { get; }
        /// <summary>
        /// 個人討伐戦果の成績を返します。
        /// </summary>
        AchievementRanking FieldBossKillsAchievement { get; }
        /// <summary>
        /// 個人撃破戦果（攻撃）の成績を返します。
        /// </summary>
        AchievementRanking SoldierKillsAchievementByAttack { get; }
        /// <summary>
        /// 個人撃破戦果（防衛）の成績を返します。
        /// </summary>
        AchievementRanking SoldierKillsAchievementByDefense { get; }
    }
}
