/*
 * Colosseum phases with implicit values: Preparing 0, Opening 1, Closing 2.
 */
namespace Belsavio.DataModels {
	public enum ColosseumState {
		Preparing,
		Opening,
		Closing
	}
}
