/*
 * Font sizes with explicit values from Small 0 to ExtraLarge 3.
 */
namespace Belsavio.DataModels {
	public enum FontSizeType {
		Small = 0,
		Normal = 1,
		Large = 2,
		ExtraLarge = 3
	}
}
