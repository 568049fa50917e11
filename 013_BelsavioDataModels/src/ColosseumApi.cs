/*
 * Colosseum teleport and return calls, each returning a task of its own response type. Synchronize
 * and cancel each send a request object, while ReturnFromColosseumAsync takes only the optional
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface ColosseumApi {
		Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(SynchronizeColosseumTeleportRequest arg, CancellationToken ct = default(CancellationToken));
		Task<CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(CancelColosseumTeleportRequest arg, CancellationToken ct = default(CancellationToken));
		Task<ReturnFromColosseumResponse> ReturnFromColosseumAsync(CancellationToken ct = default(CancellationToken));
	}
}
