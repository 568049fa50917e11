/*
 * Shorter call forms for the startup sequence on IStartupApi: server lookup, game settings, login,
 * login data, user policy, registration and hero setup. Where a request type exists, one overload
 * takes the request and passes a never-cancelled token and no progress reporter. A second overload
 * builds the request from its fields and forwards the caller's token and progress. Operations
 * without a request type, such as fetching login data and accepting the policy, have only the
 * token-free form.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
    public static class IStartupApiExtensions {
        public static Task<GetServerUrlResponse> GetServerUrlAsync(this IStartupApi api, GetServerUrlRequest arg) => api.GetServerUrlAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// Here clientPlatform is nullable, unlike in LoginAsync and RegisterUserAsync. A caller
        /// may therefore leave the platform unset, and null is forwarded into the request.
        /// </summary>
        public static Task<GetServerUrlResponse> GetServerUrlAsync(this IStartupApi api, string clientVersion, ClientPlatformType? clientPlatform, string loginToken, PortableAccount account, SocialAccount socialAccount, string languageCode, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.GetServerUrlAsync(new Belsavio.DataModels.GetServerUrlRequest(clientVersion, clientPlatform, loginToken, account, socialAccount, languageCode), ct, progress);
        public static Task<GetGameSettingResponse> GetGameSettingAsync(this IStartupApi api, GetGameSettingRequest arg) => api.GetGameSettingAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// The resource version, target and language code are placed in the request in that order,
        /// matching the GetGameSettingRequest constructor.
        /// </summary>
        public static Task<GetGameSettingResponse> GetGameSettingAsync(this IStartupApi api, string resourceVersion, string resourceTarget, string languageCode, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.GetGameSettingAsync(new Belsavio.DataModels.GetGameSettingRequest(resourceVersion, resourceTarget, languageCode), ct, progress);
        public static Task<LoginResponse> LoginAsync(this IStartupApi api, LoginRequest arg) => api.LoginAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// torvatraViewerId is the only nullable int. Every string argument is forwarded as given, so
        /// null reaches the request unchanged.
        /// </summary>
        public static Task<LoginResponse> LoginAsync(this IStartupApi api, string deviceName, ClientPlatformType clientPlatform, string osVersion, string loginToken, int? torvatraViewerId, string torvatraOnetimeToken, string deviceToken, string trackingId, string languageCode, MasterVersion masterVersion, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.LoginAsync(new Belsavio.DataModels.LoginRequest(deviceName, clientPlatform, osVersion, loginToken, torvatraViewerId, torvatraOnetimeToken, deviceToken, trackingId, languageCode, masterVersion), ct, progress);
        /// <summary>
        /// No request object is built, because the interface method takes only a token and a
        /// progress reporter. This overload supplies neither, so the call cannot be cancelled.
        /// </summary>
        public static Task<GetLoginDataResponse> GetLoginDataAsync(this IStartupApi api) => api.GetLoginDataAsync(new CancellationToken(), null);
        public static Task<GetUserPolicyResponse> GetUserPolicyAsync(this IStartupApi api, GetUserPolicyRequest arg) => api.GetUserPolicyAsync(arg, new CancellationToken(), null);
        public static Task<GetUserPolicyResponse> GetUserPolicyAsync(this IStartupApi api, string languageCode, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.GetUserPolicyAsync(new Belsavio.DataModels.GetUserPolicyRequest(languageCode), ct, progress);
        /// <summary>
        /// A plain Task is returned, so awaiting it shows only completion or failure, with no
        /// response data.
        /// </summary>
        public static Task AcceptUserPolicyAsync(this IStartupApi api) => api.AcceptUserPolicyAsync(new CancellationToken(), null);
        public static Task<RegisterUserResponse> RegisterUserAsync(this IStartupApi api, RegisterUserRequest arg) => api.RegisterUserAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// The request is built from the language code, the platform and the tracking id.
        /// </summary>
        public static Task<RegisterUserResponse> RegisterUserAsync(this IStartupApi api, string languageCode, ClientPlatformType clientPlatform, string trackingId, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.RegisterUserAsync(new Belsavio.DataModels.RegisterUserRequest(languageCode, clientPlatform, trackingId), ct, progress);
        public static Task<InitializeHeroResponse> InitializeHeroAsync(this IStartupApi api, InitializeHeroRequest arg) => api.InitializeHeroAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// Only the hero template id is sent, wrapped in an InitializeHeroRequest.
        /// </summary>
        public static Task<InitializeHeroResponse> InitializeHeroAsync(this IStartupApi api, int heroTemplateId, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.InitializeHeroAsync(new Belsavio.DataModels.InitializeHeroRequest(heroTemplateId), ct, progress);
    }
}
