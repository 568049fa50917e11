/*
 * Suite symbol categories by declaration order: FieldBoss 0, War 1, City 2.
 */
namespace Belsavio.DataModels {
	public enum EquipmentSuiteSymbolCategoryType {
		FieldBoss,
		War,
		City,
	}
}
