/*
 * Splits reward plans into list rewards plus separate Exp and FriendshipPoint totals, and supplies
 * the localized Receive label when no button label is given.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Common
{
	public class RewardAcquisitionDialogModel
	{
		public RewardAcquisitionDialogModel(IEnumerable<RewardPlan> rewards, string buttonLabel = null)
		{
			// The rewards sequence is enumerated several times, so a lazy sequence is re-evaluated
			// each time, and a null argument throws.
			Rewards = rewards.Where(r => r.Discriminator != RewardPlanType.Exp && r.Discriminator != RewardPlanType.FriendshipPoint).ToArray();
			var expRewards = rewards.Where(r => r.Discriminator == RewardPlanType.Exp);
			// For example, Exp entries of 10 and 5 give 15, while no Exp entries give null rather
			// than 0, which hides the row.
			Exp = expRewards.Any() ? expRewards.Sum(r => r.Quantity) : (long?)null;
			var friendshipPointRewards = rewards.Where(r => r.Discriminator == RewardPlanType.FriendshipPoint);
			FriendshipPoint = friendshipPointRewards.Any() ? friendshipPointRewards.Sum(r => r.Quantity) : (long?)null;
			ButtonLabel = buttonLabel ?? I2.Loc.ScriptLocalization.TermDefinition_Common.Receive;
		}

		public RewardPlan[] Rewards { get; private set; }
		public long? Exp { get; private set; }
		public long? FriendshipPoint { get; private set; }
		public string ButtonLabel { get; private set; }
	}
}
