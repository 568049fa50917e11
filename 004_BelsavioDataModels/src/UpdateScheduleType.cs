/*
 * Scheduled update kinds: RankingEvent (1) or WarEvent (2).
 */
namespace Belsavio.DataModels
{
    public enum UpdateScheduleType
    {
        RankingEvent = 1,
        WarEvent = 2,
    }
}
