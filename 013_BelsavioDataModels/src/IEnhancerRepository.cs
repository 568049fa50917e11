/*
 * Exposes enhancers as an inventory that notifies on item change.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	public interface IEnhancerRepository {
		INotifyItemChangedInventory<Enhancer> Enhancers { get; }
	}
}
