/*
 * Empty view model; its type alone marks the data context that InventoryView expects.
 */
namespace Belsavio.Pages.Inventory {
	public class InventoryViewModel {

	}
}
