/*
 * Selects which consumables to extract; values start at 1, so zero matches no member.
 */
namespace Belsavio.DataModels {
	public enum ConsumableExtractType {
		Inventory = 1,
		InventoryOrForSale,
		All
	}
}
