/*
 * Lets an inventory be queried by a typed Id<T>, wrapping the id's int in an Identity before the
 * lookup.
 */
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
    public static class InventoryExtensions
    {
        public static T GetItem<T>(this IInventory<T> inventory, Id<T> id) where T : IIdentifiable
        {
            return inventory.GetItem(new Identity(id.Value));
        }
    }
}
