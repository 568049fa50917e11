/*
 * Trigger condition kinds numbered from Job 1 to Transmigrated 17; inserting a member renumbers
 * every later one.
 */
namespace Belsavio.DataModels {
	public enum DramaTriggerConditionType {
		Job = 1,
		Building,
		ValiantTemplate,
		QuestCompleted,
		EquipmentDelivered,
		HeroStatusType,
		Badge,
		EmptyMarchCount,
		SoldierCount,
		WoundedSoldierCount,
		TreasureBox,
		RecommendedSkuGroupID,
		Period,
		RankingEvent,
		LanguageCode,
		Platform,
		Transmigrated,
	}
}
