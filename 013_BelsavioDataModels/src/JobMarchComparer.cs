/*
 * Orders marches by relationship rank from high to low, then puts the listed active march types
 * before the rest, then earlier finish times first, and finally smaller OriginalId first.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public class JobMarchComparer : IComparer<JobMarch>
	{
		public int Compare(JobMarch j1, JobMarch j2)
		{
			// Comparing j2 against j1 puts higher ranks first: a self march (6) against an allied
			// reinforcement (4) gives 4.CompareTo(6), which is negative, so the self march comes
			// first.
			int order = GetUserRelationshipOrder(j2).CompareTo(GetUserRelationshipOrder(j1));
			if (order != 0) return order;
			int levelOrder = GetMarchTypeOrder(j2.MarchType).CompareTo(GetMarchTypeOrder(j1.MarchType));
			if (levelOrder != 0) return levelOrder;
			int finishDateOrder = j1.FinishDate.Ticks.CompareTo(j2.FinishDate.Ticks);
			if (finishDateOrder != 0) return finishDateOrder;
			return j1.OriginalId.CompareTo(j2.OriginalId);
		}
		static int GetUserRelationshipOrder(JobMarch job)
		{
			var relationship = job.Relationship;
			var isEnemy = job.IsEnemy;
			var isReinLandRelationship = job.IsReinforcementForPlayer;

			// Ranks: self 6, enemy other 5, allied reinforcement 4, allied Go or rally attack 3,
			// other Go or rally attack 2, any other allied march 1, anything else 0.
			switch (relationship)
			{
				case UserRelationship.Self:
					return 6;
				case UserRelationship.Other:
					if (isEnemy) return 5;
					else if (job.MarchType == MarchType.Go || job.MarchType == MarchType.RallyAttack) return 2;
					return 0;
				case UserRelationship.Allied:
					if (isReinLandRelationship) return 4;
					else if (job.MarchType == MarchType.Go || job.MarchType == MarchType.RallyAttack) return 3;
					return 1;
			}
			return 0;
		}
		static int GetMarchTypeOrder( MarchType type )
		{
			switch( type )
			{
				case MarchType.Go:
				case MarchType.GoFieldBoss:
				case MarchType.Reinforcement:
				case MarchType.Scout:
				case MarchType.Collection:
				case MarchType.Transport:
				case MarchType.RallyMarshal:
				case MarchType.RallyAttack:
					return 1;
			}
			return 0;
		}
	}
}
