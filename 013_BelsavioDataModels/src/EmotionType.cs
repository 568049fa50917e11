/*
 * Emotion marks numbered implicitly from None 0 to Kirakira 13.
 */
namespace Belsavio.DataModels {
	public enum EmotionType {
		None,
		Happy,
		Love,
		Surprised,
		Sweat,
		Question,
		Inspiration,
		Buzz,
		Silent,
		Shy,
		Shock,
		Angry,
		Trouble,
		Kirakira
	}
}
