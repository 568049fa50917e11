/*
 * Value parameter indexes for a party, numbered 2 through 8 in order; 0 and 1 name no member.
 */
namespace Belsavio.DataModels
{
    public enum PartyValueIndex
    {
        ValiantAttack = 0x02,
        ValiantDefense = 0x03,
        ValiantMarchSpeed = 0x04,
        ValiantPayload = 0x05,
        BossAttack = 0x06,
        EnergyCost = 0x07,
        BossReward = 8,
    }
}
