/*
 * Frame rate settings numbered implicitly from Undefined 0 to Max 5.
 */
namespace Belsavio.DataModels {
	public enum FpsType {
		Undefined,
		Low,
		Middle,
		High,
		Off,
		Max,
	}
}
