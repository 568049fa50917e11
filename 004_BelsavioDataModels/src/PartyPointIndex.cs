/*
 * Point parameter indexes for a party: Exp is 0 and FriendshipPoint is 1.
 */
namespace Belsavio.DataModels
{
    public enum PartyPointIndex
    {
        Exp = 0,
        FriendshipPoint,
    }
}
