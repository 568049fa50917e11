/*
 * Sparse values that equal the same-named ConsumableType members, for example Shortening 3 and
 * CaptureDummyValiant 9.
 */
namespace Belsavio.DataModels {
	public enum ConsumableValueMasterType {
		Boost,
		Acquisition,
		Shortening = 3,
		MarchShortening,
		CapacityExtension = 6,
		SummonFieldBoss,
		CaptureDummyValiant = 9,
		DummyAllianceHelp = 12
	}
}
