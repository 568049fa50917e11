/*
 * Focus target kinds numbered from UI 1 to FieldBoss 6.
 */
namespace Belsavio.DataModels {
	public enum DramaFocusType {
		UI = 1,
		Item,
		Building,
		FieldPosition,
		FieldResource,
		FieldBoss
	}
}
