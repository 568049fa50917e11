/*
 * Facial expressions numbered implicitly from Normal 0 to Mau 9.
 */
namespace Belsavio.DataModels {
	public enum FacialType {
		Normal,
		Smile,
		Angry,
		Cry,
		Surprised,
		Shy,
		Mad,
		Happy,
		Unhappy,
		Mau
	}
}
