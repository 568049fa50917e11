/*
 * Adds and removes blacklist entries by user id, wrapping the id in the matching request before
 * calling IBlacklistApi; an omitted id is sent as 0.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IBlacklistApiExtensions
    {
        public static Task<AddBlacklistResponse> AddBlacklistAsync(this IBlacklistApi api, int userId = default(int), CancellationToken ct = default(CancellationToken)) => api.AddBlacklistAsync(new AddBlacklistRequest(userId), ct);

        public static Task<RemoveBlacklistResponse> RemoveBlacklistAsync(this IBlacklistApi api, int userId = default(int), CancellationToken ct = default(CancellationToken)) => api.RemoveBlacklistAsync(new RemoveBlacklistRequest(userId), ct);

    }
}
