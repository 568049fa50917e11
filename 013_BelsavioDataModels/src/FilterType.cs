/*
 * Image filter choice: None 0, Grayscale 1, Sepia 2.
 */
namespace Belsavio.DataModels {
	public enum FilterType {
		None,
		Grayscale,
		Sepia
	}
}
