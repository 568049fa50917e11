/*
 * Recipe kinds with explicit values: Creation 0, Upgrade 1, Evolution 2.
 */
namespace Belsavio.DataModels {
	public enum EquipmentRecipeType {
		Creation = 0,
		Upgrade = 1,
		Evolution = 2,
	}
}
