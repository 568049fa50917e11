/*
 * Trigger situations numbered implicitly from Anytime 0 to CanUpgradeEnhancer 11; adding a member
 * mid-list renumbers every later one.
 */
namespace Belsavio.DataModels {
	public enum FirstSituationTrigger {
		Anytime,
		RecommendedAllianceNotFound,
		DefeatedOnDefensiveBattle,
		HeroCaptured,
		PortableAccountUnregistered,
		ApplicationIsNotYetReviewed,
		EquipmentGotten,
		EnhancerGotten,
		JoinedToAlliance,
		FieldBossHelpRequestReceived,
		AllianceGiftDelivered,
		CanUpgradeEnhancer
	}
}
