/*
 * Indexes of party gain parameters, with explicit values 1, 2, 4 to 8 and 10 to 12. Values 0, 3
 * and 9 are skipped, so default(PartyGainIndex) is 0, which matches no named member.
 */
namespace Belsavio.DataModels
{
    public enum PartyGainIndex
    {
        Critical                   = 1,
        ComboBonus                 = 2,
        Attack                     = 4,
        Defense                    = 5,
        MarchSpeed                 = 6,
        Payload                    = 7,
        CollectionSpeed            = 8,
        BattlePayload              = 10,
        ChargeCoinCollectionSpeed  = 11,
        DefenseSoldierDefense      = 12,
    }
}
