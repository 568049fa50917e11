/*
 * Completion codes numbered 1 to 11 with no gaps; 0 is not a member, so a default value matches
 * none.
 */
namespace Belsavio.DataModels
{
    public enum AllianceMissionCompletionType
    {
        BuildingGradeUp = 1,
        UpgradeResearch = 2,
        CreateSoldier = 3,
        DefeatFieldBoss = 4,
        Collection = 5,
        CraftEquipment = 6,
        AllianceHelp = 7,
        UseConsumable = 8,
        LootedResource = 9,
        BuildingPower = 10,
        ResearchPower = 11,
    }
}
