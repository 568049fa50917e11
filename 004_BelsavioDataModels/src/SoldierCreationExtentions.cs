/*
 * Reads the quantity currently held for a soldier master id from the offense soldier inventory.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class SoldierCreationExtentions
    {
        public static long GetSoldierQuantity(this OffenseSoldierRepository r, int soldierMasterId) => r.Soldiers.GetItem(soldierMasterId).Quantity;
    }
}
