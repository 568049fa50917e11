/*
 * Drama action kinds with explicit values listed out of numeric order; 3 and 20 are unused,
 * EffectActor is 10 and EffectWindow 21, so a new member needs a value not yet taken.
 */
namespace Belsavio.DataModels {
	public enum DramaActionType {
		ShowActor = 1,
		HideActor = 2,
		EffectActor = 10,
		ShowArrow = 4,
		HideArrow = 5,
		Effect = 6,
		Background = 7,
		HideWindow = 8,
		EffectWindow = 21,
		Selection = 9,
		CloseShutter = 11,
		OpenShutter = 12,
		ShowAnimation = 13,
		ChangeAnimation = 14,
		HideAnimation = 15,
		PlayBgm = 16,
		PlaySe = 17,
		StopSe = 18,
		Telop = 19,
		Slideshow = 22,
		PlayMovie = 23,
		OpenUrl = 24,
		ReviewApplication = 25,
		ShowSkipButton = 26,
		ShowBanner = 27,
		HideBanner = 28,
		ShowShopItemDialog = 29
	}
}
