/*
 * Notification carrying the reward plans from collecting a VIP rank reward, stored as the same
 * sequence reference.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationCollectVipRankReward : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        
        public NotificationCollectVipRankReward(IEnumerable<RewardPlan> rewards)
        {
            Rewards = rewards;
        }
    }
}
