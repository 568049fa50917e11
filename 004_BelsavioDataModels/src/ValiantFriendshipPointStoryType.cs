/*
 * Story kinds: Normal is 0, Cross 1 and Substory 2.
 */
namespace Belsavio.DataModels
{
    public enum ValiantFriendshipPointStoryType
    {
        Normal   = 0x0,
        Cross    = 0x1,
        Substory = 0x2,
    }
}
