/*
 * Consumable kinds; value 2 is unused because Shortening is set to 3, and later members count on
 * to Value_Shortening 20.
 */
namespace Belsavio.DataModels {
	public enum ConsumableType {
		Boost = 0,
		Acquisition = 1,
		Shortening = 3,
		MarchShortening,
		Other,
		CapacityExtension,
		SummonFieldBoss,
		Artifact,
		CaptureDummyValiant,
		AllianceBoost,
		FixedBoost,
		Alliance,
		AssetBox,
		FixedNpc,
		MarchSpeed,
		RemoteShopLimit,
		Ticket,
		Value_Acquisition,
		Value_Rate,
		Value_Shortening,
	}
}
