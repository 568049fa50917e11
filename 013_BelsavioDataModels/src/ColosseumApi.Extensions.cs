/*
 * Adds convenience methods to ColosseumApi that build the teleport synchronize and cancel request
 * objects from an optional login token, then pass them, with the cancellation token, to the api's
 * methods that take a request.
 */
using System.Threading.Tasks;
using System.Threading;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public static class ColosseumApiExtensions
    {
        public static Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(this Belsavio.DataModels.ColosseumApi api, string loginToken = null, CancellationToken ct = default(CancellationToken))
        {
            // A null login token is placed into the request unchanged.
            return api.SynchronizeColosseumTeleportAsync(new Belsavio.DataModels.SynchronizeColosseumTeleportRequest(loginToken), ct);
        }

        public static Task<CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(this Belsavio.DataModels.ColosseumApi api, string loginToken = null, CancellationToken ct = default(CancellationToken))
        {
            return api.CancelColosseumTeleportAsync(new Belsavio.DataModels.CancelColosseumTeleportRequest(loginToken), ct);
        }
    }
}
