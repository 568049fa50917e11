/*
 * Grade parameter indexes for a party; the single member is 0.
 */
namespace Belsavio.DataModels
{
    public enum PartyGradeIndex
    {
        AdditionalBossAttackCount,
    }
}
