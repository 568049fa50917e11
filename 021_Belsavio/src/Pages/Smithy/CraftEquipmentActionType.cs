namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// How a craft or upgrade is started: over time, or finished at once for gold.
    /// </summary>
    public enum CraftEquipmentActionType
    {
        Normal,
        Instantly,
    }
}
