/*
 * Grade indices with explicit values from Scout 0 to Watchtower 3.
 */
namespace Belsavio.DataModels {
	public enum FreeGradeIndex {
		Scout = 0,
		Power = 1,
		MarchCount = 2,
		Watchtower = 3,
	}
}
