/*
 * Crystal castle kinds: Actual is 1 and Part is 2; no member holds zero.
 */
namespace Belsavio.DataModels {
	public enum CrystalCastleType {
		Actual = 1,
		Part = 2,
	}
}
