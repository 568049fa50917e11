/*
 * Blacklist add and remove calls, each with its own request and typed response.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface IBlacklistApi {
		Task<AddBlacklistResponse> AddBlacklistAsync(AddBlacklistRequest arg, CancellationToken ct = default(CancellationToken));
		Task<RemoveBlacklistResponse> RemoveBlacklistAsync(RemoveBlacklistRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
