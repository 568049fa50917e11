/*
 * Values 0 to 4 are explicit and the rest number on from them, so ActiveBoost is 5 and Item is 14;
 * inserting a member shifts every later value.
 */
namespace Belsavio.DataModels
{
    public enum AbilityType
    {
        Value          = 0x00,
        Gain           = 0x01,
        UnlockSoldier  = 0x02,
        UnlockBuilding = 0x03,
        Boost          = 0x04,
        ActiveBoost,
        ActiveBoostedGain,
        ActiveBoostedGainedValue,
        Soldier,
        Union,
        BattleModification,
        General,
        SoldierRecovery,
        Base,
        Item,
    }
}
