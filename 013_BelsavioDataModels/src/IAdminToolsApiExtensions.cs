/*
 * Extension methods that let callers pass the arguments of each admin-tools call directly. Each
 * one packs them, in the same order, into the matching request object and forwards it to
 * IAdminToolsApi together with the cancellation token.
 */
using System;
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IAdminToolsApiExtensions
    {
        /// <summary>
        /// Both identifiers are optional and default to null, so a request can name the user by id,
        /// by name, or leave either unset.
        /// </summary>
        public static Task<GetForceLoginUserResponse> GetForceLoginUserAsync(this IAdminToolsApi api, int? userId = null, string userName = null, CancellationToken ct = default(CancellationToken)) => api.GetForceLoginUserAsync(new GetForceLoginUserRequest(userId, userName), ct);

        /// <summary>
        /// Omitted arguments become 0, false, the enum's default or null, and they are still sent
        /// in the request rather than dropped.
        /// </summary>
        public static Task<ForceLoginResponse> ForceLoginAsync(this IAdminToolsApi api, int userId = default(int), string deviceName = null, ClientPlatformType clientPlatform = default(ClientPlatformType), string deviceToken = null, string languageCode = null, bool isNotStealth = default(bool), MasterVersion masterVersion = null, CancellationToken ct = default(CancellationToken)) => api.ForceLoginAsync(new ForceLoginRequest(userId, deviceName, clientPlatform, deviceToken, languageCode, isNotStealth, masterVersion), ct);

        /// <summary>
        /// Returns Task&lt;Null&gt;, so the caller only awaits completion; a null log is forwarded
        /// as is.
        /// </summary>
        public static Task<Null> LogUnexpectedExceptionAsync(this IAdminToolsApi api, UnexpectedExceptionLog log = null, CancellationToken ct = default(CancellationToken)) => api.LogUnexpectedExceptionAsync(new LogUnexpectedExceptionRequest(log), ct);

        public static Task<ForceBuySkuItemResponse> ForceBuySkuItemAsync(this IAdminToolsApi api, int gameSkuId = default(int), int skuGroupId = default(int), CancellationToken ct = default(CancellationToken)) => api.ForceBuySkuItemAsync(new ForceBuySkuItemRequest(gameSkuId, skuGroupId), ct);

    }
}
