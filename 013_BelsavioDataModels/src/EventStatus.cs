/*
 * Event status: Preinitiation 0, Open 1, and Closed 2 by implicit increment.
 */
namespace Belsavio.DataModels {
	public enum EventStatus {
		Preinitiation = 0,
		Open = 1,
		Closed,
	}
}
