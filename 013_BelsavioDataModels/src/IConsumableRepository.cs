/*
 * Consumable access: master list, a change-notifying inventory, a filter by ConsumableExtractType,
 * and lookup by master id.
 */
using WelneLio.Inventories;
using System.Collections.Generic;

namespace Belsavio.DataModels {
	public interface IConsumableRepository {
		IEnumerable<ConsumableMaster> ConsumableMasters { get; }
		INotifyItemChangedInventory<Consumable> Consumables { get; }
		IEnumerable<Consumable> GetConsumables(ConsumableExtractType extractType);
		Consumable GetConsumable(int masterId);
	}
}
