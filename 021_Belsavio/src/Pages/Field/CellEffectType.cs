/*
 * Names the effects a field cell can show, numbered from 1, so Smoke is 2, Barrier 3 and
 * HeroCapturing 4.
 */
namespace Belsavio.Pages.Field {
	internal enum CellEffectType {
		Fire = 1,
		Smoke,
		Barrier,
		HeroCapturing,
	}
}
