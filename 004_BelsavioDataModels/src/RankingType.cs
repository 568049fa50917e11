/*
 * Ranking scopes numbered 1 to 3: User, Alliance and AllianceMember.
 */
namespace Belsavio.DataModels
{
    public enum RankingType
    {
        User = 0x1,
        Alliance,
        AllianceMember
    }
}
