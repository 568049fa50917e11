using WelneLio;
using I2.Loc;
using Belsavio.DataModels;
namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// One named achievement line on a team profile, with its value and position index.
    /// </summary>
    public class AllianceProfileAchievementContentModel
    {
        public string Name { get; private set; }
        public string Value { get; private set; }
        public int Index { get; private set; }

        public AllianceProfileAchievementContentModel(string name, string value, int index)
        {
            Name = name;
            Value = value;
            Index = index;
        }
    }

    public static class AchievementRankingExtensions
    {
        /// <summary>
        /// The achievement's name and points.
        /// </summary>
        public static AllianceProfileAchievementContentModel ToAchievementPointContent(this AchievementRanking achievement, int index)
        {
            return new AllianceProfileAchievementContentModel(achievement.Name, achievement.Point, index);
        }

        /// <summary>
        /// The achievement's ranking: its name with the ranking label and its total rank with the
        /// numbering, the unranked term for rank 0.
        /// </summary>
        public static AllianceProfileAchievementContentModel ToAchievementRankContent(this AchievementRanking achievement, string rankingName, string numberingName, int index)
        {
            var rank = achievement.TotalRank != 0
                ? achievement.TotalRank.ToSeparateString() + numberingName
                : ScriptLocalization.TermDefinition.Unranked;
            return new AllianceProfileAchievementContentModel(achievement.Name + rankingName, rank, index);
        }
    }
}
