/*
 * Builds a ReadLoginBonusRequest from one id, which is zero when omitted, and forwards it with the
 * token to ILoginBonusApi's request overload.
 */
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class ILoginBonusApiExtensions
    {
        /// <summary>
        /// ログインボーナスを読む。
        /// </summary>
        public static Task<ReadLoginBonusResponse> ReadLoginBonusAsync(
            this ILoginBonusApi api,
            int id = default,
            System.Threading.CancellationToken ct = default)
            => api.ReadLoginBonusAsync(
                new ReadLoginBonusRequest(id),
                ct: ct);

    }
}
