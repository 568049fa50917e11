/*
 * Notification carrying the reward plans from opening a system gift; the sequence reference is
 * stored as given.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationOpenSystemGiftReward : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        
        public NotificationOpenSystemGiftReward(IEnumerable<RewardPlan> rewards)
        {
            Rewards = rewards;
        }
    }
}
