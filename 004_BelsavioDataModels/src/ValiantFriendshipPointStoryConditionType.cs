/*
 * Condition kinds for friendship point stories: Level is 1, Read 2 and RewardPlan 3.
 */
namespace Belsavio.DataModels
{
    public enum ValiantFriendshipPointStoryConditionType
    {
        Level             = 1,
        Read              = 2,
        RewardPlan        = 3,
    }
}
