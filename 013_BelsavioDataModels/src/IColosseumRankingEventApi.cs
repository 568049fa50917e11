/*
 * Colosseum ranking event queries for outline and progress, each sent as its own request object
 * with an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface IColosseumRankingEventApi {
		Task<GetColosseumRankingEventOutlineResponse> GetColosseumRankingEventOutlineAsync(GetColosseumRankingEventOutlineRequest arg, CancellationToken ct = default(CancellationToken));
		Task<GetColosseumRankingEventProgressResponse> GetColosseumRankingEventProgressAsync(GetColosseumRankingEventProgressRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
