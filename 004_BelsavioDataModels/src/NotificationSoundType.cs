/*
 * Sounds played with notifications, numbered implicitly from None = 0 to March = 16. Inserting a
 * member anywhere but the end renumbers every member after it.
 */
namespace Belsavio.DataModels
{
    public enum NotificationSoundType
    {
        None,
        Common,
        Alert,
        AllianceHelp,
        BossHelp,
        BoostCompleted,
        QuestCompleted,
        MarchArrivalResultAttackCity,
        AcquiredReward,
        DeleteBuildingCompleted,
        CreateBuildingCompleted,
        CreateSoldierCompleted,
        Scout,
        MarchCompleted,
        UpgradeResearchCompleted,
        CraftCompleted,
        March,
    }
}
