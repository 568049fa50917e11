/*
 * Purchase response exposing the SKU item master and an error message string.
 */
namespace Belsavio.DataModels {
	public interface IBuySkuItemResponse {
		SkuItemMaster SkuItemMaster { get; }
		string ErrorMessage { get; }
	}
}
