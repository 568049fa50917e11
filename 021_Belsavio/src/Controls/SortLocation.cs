/*
 * Names nine smithy and inventory list locations. SmithyEquipmentEvolution comes last, after the
 * inventory members, so it holds the highest value.
 */
namespace Belsavio.Controls
{
    public enum SortLocation
    {
        SmithyCraftEquipment,
        SmithyCraftEquipmnetSeriesItem,
        SmithyUpgradeEquipment,
        SmithyCombineMaterial,
        SmithyCombineEnhancer,
        InventoryEquipment,
        InventoryMaterial,
        InventoryEnhancer,
        SmithyEquipmentEvolution,
    }
}
