/*
 * Field view extents; Undefined is 0, the default, and WithBackground is 5.
 */
namespace Belsavio.DataModels {
	public enum ExtentOfFieldViewType {
		Undefined,
		Broad,
		Middle,
		Small,
		SquareField,
		WithBackground,
	}
}
