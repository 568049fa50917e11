/*
 * Calls UpdateWarEventAsync with a never-cancelled token and no progress reporter, because the
 * operation takes no request.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
    public static class IWarEventApiExtensions {
        public static Task<UpdateWarEventResponse> UpdateWarEventAsync(this IWarEventApi api) => api.UpdateWarEventAsync(new CancellationToken(), null);
    }
}
