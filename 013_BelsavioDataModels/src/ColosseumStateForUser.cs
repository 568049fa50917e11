/*
 * A user's colosseum stage, numbered by declaration order from None 0 to Returned 6.
 */
namespace Belsavio.DataModels {
	public enum ColosseumStateForUser {
		None,
		WaitingForTeleport,
		Teleporting,
		Joining,
		WaitingForReturn,
		Returning,
		Returned
	}
}
