/*
 * Codes 0 to 6 are explicit; Fixation and CastleBarrier follow implicitly as 7 and 8.
 */
namespace Belsavio.DataModels
{
    public enum BoostCategoryType
    {
        City       = 0x00,
        Production = 0x01,
        Tactics    = 0x02,
        Troops     = 0x03,
        Valiant    = 0x04,
        Time       = 0x05,
        March      = 0x06,
        Fixation,
        CastleBarrier,
    }
}
