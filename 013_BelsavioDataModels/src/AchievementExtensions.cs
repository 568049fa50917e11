/*
 * Reads ranks from ranking achievements, returning null for any other achievement type and for a
 * rank of 0.
 */
namespace Belsavio.DataModels
{
    public static class AchievementExtensions
    {
        public static int? GetWeeklyRank(this Achievement achievement)
        {
            if (achievement.Discriminator == AchievementType.Ranking)
            {
                // The cast depends on the Discriminator check; GetTotalRank repeats the pattern
                // for TotalRank.
                var rank = ((AchievementRanking)achievement).WeeklyRank;
                if (rank != 0)
                    return rank;
            }
            return null;
        }
        public static int? GetTotalRank(this Achievement achievement)
        {
            if (achievement.Discriminator == AchievementType.Ranking)
            {
                var rank = ((AchievementRanking)achievement).TotalRank;
                if (rank != 0)
                    return rank;
            }
            return null;
        }
    }
}
