/*
 * Point indices skipping 2; Money and GuildScore take 8 and 9.
 */
namespace Belsavio.DataModels {
	public enum FreePointIndex {
		ChargeCoin = 0,
		Loyalty = 1,
		DarkCrystal = 3,
		CommonMedal = 4,
		RareMedal = 5,
		VipPoint = 6,
		SuperRareMedal = 7,
		Money,
		GuildScore,
	}
}
