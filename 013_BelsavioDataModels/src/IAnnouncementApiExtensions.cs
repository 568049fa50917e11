/*
 * Two shortcuts over IAnnouncementApi that wrap an announcement id in the matching request and
 * forward it with the cancellation token.
 */
using System;
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IAnnouncementApiExtensions
    {
        public static Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(this IAnnouncementApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.GetAnnouncementDetailAsync(new GetAnnouncementDetailRequest(id), ct);

        /// <summary>
        /// Has no response body; id defaults to 0 when omitted.
        /// </summary>
        public static Task<Null> IncrementCollaborationCounterAsync(this IAnnouncementApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.IncrementCollaborationCounterAsync(new IncrementCollaborationCounterRequest(id), ct);

    }
}
