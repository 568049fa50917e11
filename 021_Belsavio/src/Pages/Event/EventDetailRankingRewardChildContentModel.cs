/*
 * Turns a ranking reward tier into display data for one row: a rank text and its reward plans.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Event
{
	public class EventDetailRankingRewardChildContentModel
	{
		public EventDetailRankingRewardChildContentModel(RankingEventRankingReward rankingReward)
		{
			// Top 1 with Bottom 3 gives "1-3", while Top and Bottom both 5 give just "5".
			RequiredRank = string.Concat(rankingReward.Top, rankingReward.Bottom != rankingReward.Top ? "-" + rankingReward.Bottom : string.Empty);
			Rewards = rankingReward.Rewards;
		}

		public string RequiredRank { get; private set; }

		public RewardPlan[] Rewards { get; private set; }
	}
}
