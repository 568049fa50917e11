/*
 * Vibration triggers numbered 1 to 6: five job completions, then AttackFromOther.
 */
namespace Belsavio.DataModels
{
    public enum VibrationType
    {
        JobBuildingCompleted = 1,
        JobMarchGoBackCompleted,
        JobResearchCompleted,
        JobCraftEquipmentCompleted,
        JobBoostCompleted,
        AttackFromOther,
    }
}
