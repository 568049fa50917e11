/*
 * Looks up a consumable by ConsumableCode, using the enum's integer value as the inventory
 * Identity.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public static class IdentityExtensions
	{
		public static Consumable GetItem(this IInventory<Consumable> inventory, ConsumableCode id)
		{
			return inventory.GetItem(new Identity((int)id));
		}
	}
}
