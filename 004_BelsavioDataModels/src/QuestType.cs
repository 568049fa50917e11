namespace Belsavio.DataModels
{
    /// <summary>
    /// Quest categories, numbered 0 (Soldier) through 6 (March) in declaration order.
    /// </summary>
    public enum QuestType
    {
        Soldier = 0x0,
        Building,
        Misc,
        FieldBoss,
        Craft,
        Research,
        March,
    }
}
