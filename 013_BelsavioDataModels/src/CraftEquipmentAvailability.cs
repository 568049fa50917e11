/*
 * Craft check outcome: Possible is 0, the default, and HasJob is 1.
 */
namespace Belsavio.DataModels {
	public enum CraftEquipmentAvailability {
		Possible,
		HasJob
	}
}
