/*
 * Reads how many soldiers the offense repository holds for one master id, using that id as the
 * inventory identity.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class SoldierCreationExtentions
    {
        public static long GetSoldierQuantity(this OffenseSoldierRepository r, int soldierMasterId)
            => ((IInventory<Soldier>)r.Soldiers).GetItem(soldierMasterId.ToIdentity()).Quantity;
    }
}
