/*
 * Story states in declaration order: Veiled is 0, Unread 1 and Read 2.
 */
namespace Belsavio.DataModels
{
    public enum ValiantFriendshipPointStoryStatus
    {
        Veiled,
        Unread,
        Read,
    }
}
