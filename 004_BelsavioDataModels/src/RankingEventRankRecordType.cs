/*
 * How a ranking event ranks records: by Point (1) or by TimeAttack (2).
 */
namespace Belsavio.DataModels
{
    public enum RankingEventRankRecordType
    {
        Point = 1,
        TimeAttack,
    }
}
