/*
 * Calls GetWorldsAsync with a never-cancelled token and no progress reporter, because the
 * operation takes no arguments.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
    public static class IWorldApiExtensions {
        public static Task<GetWorldsResponse> GetWorldsAsync(this IWorldApi api) => api.GetWorldsAsync(new CancellationToken(), null);
    }
}
