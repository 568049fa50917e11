/*
 * Event categories numbered from Solo 1 to Special 4.
 */
namespace Belsavio.DataModels {
	public enum EventCategory {
		Solo = 1,
		Alliance,
		SoloHard,
		Special
	}
}
