/*
 * Notification carrying the reward plans from collecting a player mission reward, keeping the
 * sequence reference it was given.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationCollectPlayerMissionReward : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        
        public NotificationCollectPlayerMissionReward(IEnumerable<RewardPlan> rewards)
        {
            Rewards = rewards;
        }
    }
}
