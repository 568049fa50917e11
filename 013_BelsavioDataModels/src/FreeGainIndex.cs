/*
 * Explicit indices for gain values from 0 to 18; the values 10 and 12 are left unassigned.
 */
namespace Belsavio.DataModels {
	public enum FreeGainIndex {
		BuildingSpeed = 0,
		ResearchSpeed = 1,
		DefenseSoldierCreationSpeed = 2,
		DefenseSoldierCreationCost = 3,
		DefenseSoldierRepairingSpeed = 4,
		DefenseSoldierRepairingCost = 5,
		OffenseSoldierHealingCost = 6,
		SoldierCreationSpeed = 7,
		SoldierCreationCost = 8,
		SoldierCost = 9,

		/// <summary>
		/// Skips 10, which no member holds; CraftSpeed below likewise skips 12.
		/// </summary>
		SoldierHealingSpeed = 11,

		CraftSpeed = 13,
		Shortening = 14,
		CraftCost = 15,

		RewardQuantity = 16,
		ExpeditionSpeed = 17,
		ExpeditionGreatSuccess = 18
	}
}
