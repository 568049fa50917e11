/*
 * Three explicit codes, 0 to 2, not flags.
 */
namespace Belsavio.DataModels
{
    public enum BattleType
    {
        RallyMarshal = 0,
        RallyPreparation = 1,
        RallyAttack = 2,
    }
}
