/*
 * Prepares the quest detail dialog: copies the quest's display fields and splits its rewards into
 * large ones, kept as reward plans, and small resource ones, wrapped as indexed content models.
 */
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Mission
{
	public class QuestDetailDialogModel
	{
		public QuestDetailDialogModel(Quest quest)
		{
			Quest = quest;
			QuestType = quest.QuestType;
			Name = quest.Name;
			Description = quest.Description;
			IsCompleted = quest.IsCompleted ?? false;
			// Example: rewards Resource, a non-resource plan, Resource give LargeRewards holding
			// that one plan and two indexed SmallRewards; a group with no members becomes an empty
			// array through EmptyIfNull.
			var grouping = Quest.Rewards.GroupBy(x => IsLarge(x));
			LargeRewards = grouping.FirstOrDefault(x => x.Key).EmptyIfNull().ToArray();
			SmallRewards = grouping.FirstOrDefault(x => !x.Key).EmptyIfNull()
				.Select(x => new IndexedRewardContentModel(x))
				.ToIndexedArray();
		}

		public Quest Quest { get; private set; }
		public QuestType QuestType { get; private set; }
		public string Name { get; private set; }
		public string Description { get; private set; }
		public bool IsCompleted { get; private set; }
		public RewardPlan[] LargeRewards { get; private set; }
		public IndexedRewardContentModel[] SmallRewards { get; private set; }

		/// <summary>
		/// Resources are small rewards. Every other reward type, including any added later, counts
		/// as large.
		/// </summary>
		private bool IsLarge(RewardPlan r)
		{
			switch (r.Discriminator)
			{
				case RewardPlanType.Resource:
					return false;
				default:
					return true;
			}
		}
	}
}
