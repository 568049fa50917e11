/*
 * Notification carrying the reward plans from collecting a quest reward; the passed sequence is
 * stored without enumerating it.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationCollectQuestReward : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        
        public NotificationCollectQuestReward(IEnumerable<RewardPlan> rewards)
        {
            Rewards = rewards;
        }
    }
}
