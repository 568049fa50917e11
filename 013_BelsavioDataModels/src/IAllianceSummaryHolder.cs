/*
 * Exposes one read-only AllianceSummary for any type that carries it.
 */
namespace Belsavio.DataModels {
	public interface IAllianceSummaryHolder {
		AllianceSummary AllianceSummary { get; }
	}
}
