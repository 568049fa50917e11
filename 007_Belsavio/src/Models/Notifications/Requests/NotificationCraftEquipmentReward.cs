/*
 * Notification carrying the reward plans from crafting equipment; the passed sequence is kept by
 * reference, not enumerated.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationCraftEquipmentReward : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        
        public NotificationCraftEquipmentReward(IEnumerable<RewardPlan> rewards)
        {
            Rewards = rewards;
        }
    }
}
