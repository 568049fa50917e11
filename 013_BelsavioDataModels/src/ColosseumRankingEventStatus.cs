/*
 * Ranking event phases numbered by declaration order, from InPreparation 0 to Finished 3.
 */
namespace Belsavio.DataModels {
	public enum ColosseumRankingEventStatus {
		InPreparation,
		InProgress,
		ResultDisplay,
		Finished
	}
}
