/*
 * Async contract for three colosseum calls. Two of them take a request object and the return call
 * takes none; each accepts a CancellationToken and an IProgress<float> and yields its own response
 * type.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public interface ColosseumApi
    {
        Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleportAsync(SynchronizeColosseumTeleportRequest arg, CancellationToken ct, IProgress<float> progress);

        Task<CancelColosseumTeleportResponse> CancelColosseumTeleportAsync(CancelColosseumTeleportRequest arg, CancellationToken ct, IProgress<float> progress);

        Task<ReturnFromColosseumResponse> ReturnFromColosseumAsync(CancellationToken ct, IProgress<float> progress);
    }
}
