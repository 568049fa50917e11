/*
 * Notification request that carries reward plans, set once by the constructor and then read
 * through a readonly field.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests;

/// <summary>
/// 初回絆ストーリー読了報酬通知。
/// </summary>
public class NotificationFirstReadingFriendshipPointStoryReward : NotificationRequest
{
    public readonly IEnumerable<RewardPlan> Rewards;

    public NotificationFirstReadingFriendshipPointStoryReward(IEnumerable<RewardPlan> rewards)
    {
        // Keeps the given sequence reference itself, so a null argument stays null.
        Rewards = rewards;
    }
}
