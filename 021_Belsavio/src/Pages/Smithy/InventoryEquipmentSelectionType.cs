namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// What an equipment is picked from the inventory for.
    /// </summary>
    public enum InventoryEquipmentSelectionType
    {
        Upgrade,
        RedrawInstanceAbility,
    }
}
