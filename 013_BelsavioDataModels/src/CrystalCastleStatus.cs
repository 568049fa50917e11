/*
 * Crystal castle states with explicit values: Free 0, Dominating 1, Dominated 2.
 */
namespace Belsavio.DataModels {
	public enum CrystalCastleStatus {
		Free = 0,
		Dominating = 1,
		Dominated = 2,
	}
}
