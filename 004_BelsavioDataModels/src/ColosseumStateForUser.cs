/*
 * Per-user stage codes 0 to 6, with None as the default 0.
 */
namespace Belsavio.DataModels
{
    public enum ColosseumStateForUser
    {
        None = 0,
        WaitingForTeleport = 1,
        Teleporting = 2,
        Joining = 3,
        WaitingForReturn = 4,
        Returning = 5,
        Returned = 6,
    }
}
