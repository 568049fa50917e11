/*
 * Presents one field boss achievement as a list row: level and attack count are read through from
 * the achievement, the victory bonus count is taken once or hidden, and it can build the reward
 * dialog model for that boss.
 */
namespace Belsavio.Pages.Gallery
{
    using Field;
    using DataModels;

    public class GalleryDetailFieldBossAchievementContentModel : IIndexedContentModel
    {
        FieldBossAchievement _achievement;

        public GalleryDetailFieldBossAchievementContentModel(FieldBossAchievement achievement, bool isVictoryBonusCountHidden)
        {
            _achievement = achievement;
            // Null marks the count as hidden; it is fixed at construction and does not follow
            // later changes to the achievement.
            VictoryBonusCount = isVictoryBonusCountHidden ? null : (long?)_achievement.VictoryBonusCount;
        }

        public int Level => _achievement.FieldBossMaster.Level;
        public long? VictoryBonusCount { get; private set; }
        public long AttackCount => _achievement.AttackCount;
        public int Index { get; set; }

        public FieldBossRewardDialogModel CreateFieldBossRewardListDialogModel() => new FieldBossRewardDialogModel(_achievement.FieldBossMaster);
    }
}
