/*
 * Scout target check result: None 0, then four further outcomes numbered 1 to 4.
 */
namespace Belsavio.DataModels {
	public enum FieldDetailScoutProperTargetValidation {
		None = 0,
		SelfOrAllied,
		Protected,
		Dominated,
		TooFarAwayFromCrystalCastle,
	}
}
