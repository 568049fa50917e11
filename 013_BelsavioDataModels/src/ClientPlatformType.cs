/*
 * Client platforms numbered from 1, so Ios is 1 and Torvatra 5; no member holds zero.
 */
namespace Belsavio.DataModels {
	public enum ClientPlatformType {
		Ios = 1,
		Android,
		WebPlayer,
		Editor,
		Torvatra,
	}
}
