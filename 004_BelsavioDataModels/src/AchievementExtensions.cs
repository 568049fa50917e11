/*
 * Reads the weekly and total rank of an achievement, giving null for non-ranking achievements and
 * for a stored rank of 0.
 */
namespace Belsavio.DataModels
{
	public static class AchievementExtensions
	{
		public static int? GetWeeklyRank(this Achievement achievement)
		{
			if (achievement.Discriminator == AchievementType.Ranking)
			{
				var rank = ((AchievementRanking)achievement).WeeklyRank;
				// A stored 0 is returned as null, just like a non-ranking achievement.
				if (rank != 0) return rank;
			}
			return null;
		}
		
		public static int? GetTotalRank(this Achievement achievement)
		{
			if (achievement.Discriminator == AchievementType.Ranking)
			{
				var rank = ((AchievementRanking)achievement).TotalRank;
				if (rank != 0) return rank;
			}
			return null;
		}
	}
}
