/*
 * Domination states with explicit values: Protecting 0, Dominating 1, Freedom 2.
 */
namespace Belsavio.DataModels {
	public enum DominatingStatus {
		Protecting = 0,
		Dominating = 1,
		Freedom = 2,
	}
}
