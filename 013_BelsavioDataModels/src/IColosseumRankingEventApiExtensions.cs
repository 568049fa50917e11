/*
 * Requests the colosseum ranking event outline or progress for one world. Each method wraps the
 * world id in its request and forwards it to IColosseumRankingEventApi.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IColosseumRankingEventApiExtensions
    {
        /// <summary>
        /// Here worldId is a plain int, so leaving it out sends 0 rather than an absent value.
        /// </summary>
        public static Task<GetColosseumRankingEventOutlineResponse> GetColosseumRankingEventOutlineAsync(this IColosseumRankingEventApi api, int worldId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetColosseumRankingEventOutlineAsync(new GetColosseumRankingEventOutlineRequest(worldId), ct);

        public static Task<GetColosseumRankingEventProgressResponse> GetColosseumRankingEventProgressAsync(this IColosseumRankingEventApi api, int worldId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetColosseumRankingEventProgressAsync(new GetColosseumRankingEventProgressRequest(worldId), ct);

    }
}
