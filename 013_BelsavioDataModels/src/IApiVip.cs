/*
 * VIP rank reward calls: fetch delivered ranks with no argument, and claim rewards through a
 * request object.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface IApiVip {
		Task<GetRewardDeliveredRanksResponse> GetRewardDeliveredRanksAsync(CancellationToken ct = default(CancellationToken));
		Task<ReceiveRankRewardsResponse> ReceiveRankRewardsAsync(ReceiveRankRewardsRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
