/*
 * Schedule entry kinds numbered from RankingEventId 1 to NpcEmpirePop 4.
 */
namespace Belsavio.DataModels {
	public enum EventScheduleType {
		RankingEventId = 1,
		RankingEventLotteryId,
		WarEvent,
		NpcEmpirePop
	}
}
