/*
 * Expedition calls: depart, fetch collections and receive rewards through request objects, and
 * read status with no argument; each awaits a typed response.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface IExpeditionApi {
		Task<DepartResponse> DepartAsync(DepartRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetExpeditionStatusResponse> GetExpeditionStatusAsync(CancellationToken ct = default(CancellationToken));
		Task<GetCollectionsResponse> GetCollectionsAsync(GetCollectionsRequest arg, CancellationToken ct = default(CancellationToken));
		Task<ReceiveExpeditionRewardsResponse> ReceiveExpeditionRewardsAsync(ReceiveExpeditionRewardsRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
