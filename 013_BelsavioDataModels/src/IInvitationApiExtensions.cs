/*
 * Wraps an invitation code string in an ActivateInvitationCodeRequest, passing null when the code
 * is omitted, and forwards it with the token to IInvitationApi's request overload.
 */
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IInvitationApiExtensions
    {
        /// <summary>
        /// ActivateInvitationCode。
        /// </summary>
        public static Task<ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(
            this IInvitationApi api,
            string code = default,
            System.Threading.CancellationToken ct = default)
            => api.ActivateInvitationCodeAsync(
                new ActivateInvitationCodeRequest(code),
                ct: ct);

    }
}
