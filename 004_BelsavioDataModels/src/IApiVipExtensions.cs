/*
 * Shortcuts for IApiVip rank rewards: listing the ranks whose rewards were delivered, and claiming
 * the rewards for one VIP rank, either from a prebuilt request (no cancellation or progress) or
 * from the rank number.
 */
using System;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public static class IApiVipExtensions {
		public static Task<GetRewardDeliveredRanksResponse> GetRewardDeliveredRanksAsync(this IApiVip api)
		=> api.GetRewardDeliveredRanksAsync(default, null);

		public static Task<ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(this IApiVip api, ReceiveRankRewardsRequest arg)
		=> api.ReceiveRankRewardsAsync(arg, default, null);

		public static Task<ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(this IApiVip api,  int vipRank, System.Threading.CancellationToken ct = default, IProgress<float>? progress = null)
		=> api.ReceiveRankRewardsAsync(new ReceiveRankRewardsRequest(vipRank), ct, progress);
	}
}
