/*
 * Forwards VIP rank calls to the parent's API: one fetches the ranks whose rewards were delivered,
 * the other claims a rank's rewards, queues a notification and returns the updated ranks.
 */
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class VipModel : ChildModelBase
    {
        IApiVip Api => Parent.Api;

        public async Task<int[]> GetRewardDeliveredRanksAsync(CancellationToken ct)
        {
            var res = await Api.GetRewardDeliveredRanksAsync(ct);
            return res.Ranks;
        }

        public async Task<int[]> ReceiveRankRewardsAsync(int rank, CancellationToken ct)
        {
            var res = await Api.ReceiveRankRewardsAsync(rank, ct);

            // This runs only after the awaited call succeeds, so a thrown or cancelled request
            // queues no notification.
            Notification.Enqueue(new NotificationCollectVipRankReward(res.Rewards));

            return res.Ranks;
        }
    }
}
