/*
 * Appearance styles numbered implicitly from None 0 to Appear 5.
 */
namespace Belsavio.DataModels {
	public enum DramaAppearanceType {
		None,
		Fade,
		Side,
		Below,
		Jump,
		Appear,
	}
}
