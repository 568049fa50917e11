/*
 * A read-only bundle of the promoter-side values for a rally attack: troop count, soldier
 * capacity, cost, and the duration options. Durations keeps the sequence exactly as passed, so a
 * lazy sequence runs again on each enumeration.
 */
using WelneLio.ComponentModel;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public class RallyAttackPromoterInfo
	{
		public int TroopsCount { get; }
		public int SoldierCapacity { get; }
		public ParameterIndexedValue RallyAttackCost { get;	}
		public IEnumerable<RallyAttackPromotionDurationInfo> Durations { get; }

		public RallyAttackPromoterInfo(int troopsCount, int soldierCapacity, ParameterIndexedValue rallyAttackCost, IEnumerable<RallyAttackPromotionDurationInfo> durations)
		{
			TroopsCount = troopsCount;
			SoldierCapacity = soldierCapacity;
			RallyAttackCost = rallyAttackCost;
			Durations = durations;
		}
	}
}
