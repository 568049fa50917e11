/*
 * Dialog codes numbered 1 to 10 without gaps, so a default 0 refers to no dialog and the next free
 * code is 11.
 */
namespace Belsavio.DataModels
{
    public enum DialogSuppressionTarget
    {
        MarchIntersectsTeleportAreas = 1,
        SoldierCreationIsDeficient = 2,
        OnUsingCollectionSpeedBoost = 3,
        DuplicateEquipment = 4,
        TeleportCentral = 5,
        TeleportSecondaryArea = 6,
        MarchWithinLightMode = 7,
        AdditionalBossAttackCount = 8,
        AdditionalBossAttackCountIsLimited = 9,
        VipActivationBoostTimeExtending = 10,
    }
}
