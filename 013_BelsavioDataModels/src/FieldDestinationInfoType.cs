/*
 * Destination kinds numbered from User 1 to CrystalCastle 4.
 */
namespace Belsavio.DataModels {
	public enum FieldDestinationInfoType {
		User = 1,
		FieldBoss,
		ResourceArea,
		CrystalCastle
	}
}
