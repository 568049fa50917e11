/*
 * Alignment slots numbered implicitly from Right 0 to Bottom 14; inserting a member shifts every
 * later value.
 */
namespace Belsavio.DataModels {
	public enum DramaAlignment {
		Right,
		Left,
		Center,
		RightOutside,
		LeftOutside,
		TopRightStage,
		TopLeftStage,
		BottomRightStage,
		BottomLeftStage,
		MiddleRightStage,
		MiddleLeftStage,
		Far,
		Close,
		Top,
		Bottom,
	}
}
