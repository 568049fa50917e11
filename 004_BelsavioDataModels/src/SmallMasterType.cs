/*
 * Identifiers of small master tables, with explicit values from 1 to 23. The values skip 5, 8, 10
 * and 19, so Enum.IsDefined is false for those numbers, and a count of the members (19) is not the
 * highest value. Two members note the snake_case names equipment_suite and troops_suite.
 */
namespace Belsavio.DataModels
{
    public enum SmallMasterType
    {
        Language              = 1,
        Cell                  = 2,
        AbilityDisplay        = 3,
        Boost                 = 0x4,
        ConsumableValue       = 6,
        Vip                   = 0x07,
        Operation             = 9,
        Blacklist             = 11,
        CrystalCastle         = 12,
        EquipmentDisplayGrade   = 13,
        AbilityGroupDisplay     = 14,
        BoostCategory           = 15,
        LoadingTips             = 16,
        CityWalkerOptions       = 17,
        StaticGameSettings = 18,
        EquipmentSuiteSettings = 20, // equipment_suite
        AllianceMissionSettings = 21,
        BaseAbility = 22,
        TroopsSuiteSettings = 23, // troops_suite
    }
}
