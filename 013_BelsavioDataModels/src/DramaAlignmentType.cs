/*
 * Alignment styles by declaration order: Wholebody 0, Cutin 1, Tutorial 2.
 */
namespace Belsavio.DataModels {
	public enum DramaAlignmentType {
		Wholebody,
		Cutin,
		Tutorial
	}
}
