/*
 * Wraps a CollaborationCode in a validate or activate request and forwards it to ICollaborationApi
 * with the cancellation token.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class ICollaborationApiExtensions
    {
        /// <summary>
        /// Both calls take the same CollaborationCode type, which is null when omitted.
        /// </summary>
        public static Task<ValidateCollaborationCodeResponse> ValidateCollaborationCodeAsync(this ICollaborationApi api, CollaborationCode code = null, CancellationToken ct = default(CancellationToken)) => api.ValidateCollaborationCodeAsync(new ValidateCollaborationCodeRequest(code), ct);

        public static Task<ActivateCollaborationCodeResponse> ActivateCollaborationCodeAsync(this ICollaborationApi api, CollaborationCode code = null, CancellationToken ct = default(CancellationToken)) => api.ActivateCollaborationCodeAsync(new ActivateCollaborationCodeRequest(code), ct);

    }
}
