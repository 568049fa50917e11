/*
 * Field boss drop sources for rewards: OrdinalyFieldBossDrop is 1, UniqueFieldBossDrop 2 and
 * SummonedFieldBossDrop 3.
 */
namespace Belsavio.DataModels
{
    public enum RewardAcquisitionType
    {
        OrdinalyFieldBossDrop  = 1,
        UniqueFieldBossDrop    = 2,
        SummonedFieldBossDrop  = 3,
    }
}
