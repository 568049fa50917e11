/*
 * Two kinds numbered from 1, so a default 0 matches no member.
 */
namespace Belsavio.DataModels
{
    public enum AchievementType
    {
        Ranking = 1,
        Memorial = 2,
    }
}
