/*
 * Destination kinds: Permanent 1, LimitedPeriod 2, Periodic 3.
 */
namespace Belsavio.DataModels {
	public enum ExpeditionDestinationMasterType {
		Permanent = 1,
		LimitedPeriod,
		Periodic
	}
}
