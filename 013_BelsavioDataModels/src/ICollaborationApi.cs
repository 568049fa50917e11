/*
 * Collaboration code calls: validate a code or activate it, each with its own request and response
 * types.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels {
	public interface ICollaborationApi {
		Task<ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(ValidateCollaborationCodeRequest arg, CancellationToken ct = default(CancellationToken));
		Task<ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(ActivateCollaborationCodeRequest arg, CancellationToken ct = default(CancellationToken));
	}
}
