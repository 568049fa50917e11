/*
 * Models the steps of friendship-point story progress as subtypes of an empty abstract base, so a
 * consumer can tell by type whether to play a drama, show rewards or refresh outlines. Each
 * subtype holds just the one value given to its constructor.
 */
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public abstract class FriendFriendshipPointStoryProgress 
    {
        
    }

    public class PlayFriendFriendshipPointStoryDrama : FriendFriendshipPointStoryProgress
    {
        public Drama Drama { get; }

        public PlayFriendFriendshipPointStoryDrama(Drama drama) => Drama = drama;
    }

    public class ShowFriendFriendshipPointStoryReward : FriendFriendshipPointStoryProgress
    {
        public RewardPlan[] Rewards { get; }
        public ShowFriendFriendshipPointStoryReward(RewardPlan[] rewards) => Rewards = rewards;
    }

    public class UpdateFriendFriendshipPointStoryOutlines : FriendFriendshipPointStoryProgress
    {
        public System.Collections.Generic.IEnumerable<ValiantFriendshipPointStoryOutline> Outlines { get; }
        public UpdateFriendFriendshipPointStoryOutlines(System.Collections.Generic.IEnumerable<ValiantFriendshipPointStoryOutline> outlines) => Outlines = outlines;
    }
}
