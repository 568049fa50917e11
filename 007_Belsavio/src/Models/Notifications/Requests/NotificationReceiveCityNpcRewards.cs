/*
 * Notification of rewards received from a city NPC, with IsBonus set when they are bonus rewards
 * rather than ordinary ones.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationReceiveCityNpcRewards : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        public readonly bool IsBonus;
        
        public NotificationReceiveCityNpcRewards(IEnumerable<RewardPlan> rewards, bool isBonus)
        {
            Rewards = rewards;
            IsBonus = isBonus;
        }
    }
}
