/*
 * Explicit capacity and value indices from 0 to 18, with 9 and 10 left unassigned.
 */
namespace Belsavio.DataModels {
	public enum FreeValueIndex {
		ResourceCapacity = 0,
		ResourceProtection = 1,
		SoldierCapacity = 2,
		SoldierCreationCapacity = 3,
		CityDefense = 4,
		SoldierHealingCapacity = 5,
		ReinforcementCapacity = 6,
		MarchSoldierCapacity = 7,
		CraftReward = 8,
		/// <summary>
		/// Jumps from CraftReward 8 to 11, so no member holds 9 or 10.
		/// </summary>
		DefenseSoldierRepairingCapacity = 11,
		DefenseSoldierCapacity = 12,
		DefenseSoldierCreationCapacity = 13,
		ReinforcementHealing = 14,
		RallyAttackSoldierCapacity = 15,
		//// 出征兵上限（DF含む）
 		SoldierCapacityInDefense = 16,
		CompleteJobInstantlySeconds = 17,
		ExpeditionReward = 18
	}
}
