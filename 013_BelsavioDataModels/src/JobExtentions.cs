/*
 * Extension helpers on Job: how many fixed-length shortenings can be used, and whether a soldier
 * job is for defense soldiers.
 */
using WelneLio;
using System;
using System.Linq;

namespace Belsavio.DataModels
{
	public static class JobExtentions
	{
		public static long GetShorteningUsableCount(this Job job, int shorteningSeconds)
		{
			if (job == null)
				return 0;

			var remainderTime = (long)job.RemainderTime.TotalSeconds;
			var autoCompletionTime = job.TimeToInstantCompletion;
			if (autoCompletionTime <= TimeSpan.Zero)
				return 0;

			// Takes the smaller of two counts: whole steps in the remainder, and the
			// instant-completion steps plus one. For example, 1000 s left, 250 s and a 300 s step
			// give min(3, 1) = 1.
			var soldierRequiredCount = remainderTime / shorteningSeconds;
			var goldRequiredCount = (long)autoCompletionTime.TotalSeconds / shorteningSeconds + 1;
			return Math.Min(soldierRequiredCount, goldRequiredCount);
		}

		public static bool IsDefenseSoldierJob(this Job job)
		{
			var soldierJob = job as IJobSoldier;
			if (soldierJob == null)
				return false;

			var soldier = soldierJob.Soldiers.FirstOrDefault();
			if (soldier == null)
				return false;

			return soldier.SoldierMaster.Type == SoldierType.Defense;
		}
	}
}
