/*
 * Notification carrying the reward plans from collecting a gallery quest reward; the sequence is
 * stored as passed.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationCollectGalleryQuestReward : NotificationRequest
    {
        public readonly IEnumerable<RewardPlan> Rewards;
        
        public NotificationCollectGalleryQuestReward(IEnumerable<RewardPlan> rewards)
        {
            Rewards = rewards;
        }
    }
}
