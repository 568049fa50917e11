/*
 * Effect styles numbered implicitly from None 0 to Blink 4.
 */
namespace Belsavio.DataModels {
	public enum DramaEffectType {
		None,
		Flash,
		Shake,
		Blur,
		Blink
	}
}
