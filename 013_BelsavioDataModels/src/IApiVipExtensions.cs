/*
 * Wraps a VIP rank in a ReceiveRankRewardsRequest and forwards it to IApiVip; an omitted rank
 * becomes 0.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IApiVipExtensions
    {
        public static Task<ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(this IApiVip api, int vipRank = default(int), CancellationToken ct = default(CancellationToken)) => api.ReceiveRankRewardsAsync(new ReceiveRankRewardsRequest(vipRank), ct);

    }
}
