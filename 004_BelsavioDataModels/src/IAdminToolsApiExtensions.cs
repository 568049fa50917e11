/*
 * Extension methods on IAdminToolsApi for forced-login lookup, forced login, logging an unexpected
 * exception, and forcing an SKU purchase. Each operation has two overloads. One takes a prebuilt
 * request and calls the api's method with a default CancellationToken and a null progress
 * reporter. The other takes the request's fields, builds the request object, and passes the
 * caller's token and progress through. None of them adds logic beyond building the request and
 * returning the api's task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using M097;

namespace Belsavio.DataModels
{
    /// <summary>運営ツール用API</summary>
    public static class IAdminToolsApiExtensions
    {
        /// <summary>[強制ログイン]強制ログイン可能なユーザー取得</summary>
        public static Task<GetForceLoginUserResponse> GetForceLoginUserAsync(this IAdminToolsApi api, GetForceLoginUserRequest arg)
        {
            // A default CancellationToken can never be cancelled, so this call cannot be aborted.
            // Use the field overload to supply a token.
            return api.GetForceLoginUserAsync(arg, default(CancellationToken), null);
        }

        /// <summary>[強制ログイン]強制ログイン可能なユーザー取得</summary>
        public static Task<GetForceLoginUserResponse> GetForceLoginUserAsync(this IAdminToolsApi api, int? userId, string userName, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            // Because userId is nullable, a lookup can be made with only a name. The arguments
            // reach the request constructor in the same order.
            return api.GetForceLoginUserAsync(new global::Belsavio.DataModels.GetForceLoginUserRequest(userId, userName), ct, progress);
        }

        /// <summary>[強制ログイン] 強制ログイン</summary>
        public static Task<ForceLoginResponse> ForceLoginAsync(this IAdminToolsApi api, ForceLoginRequest arg)
        {
            return api.ForceLoginAsync(arg, default(CancellationToken), null);
        }

        /// <summary>[強制ログイン] 強制ログイン</summary>
        public static Task<ForceLoginResponse> ForceLoginAsync(this IAdminToolsApi api, int userId, string deviceName, global::Belsavio.DataModels.ClientPlatformType clientPlatform, string deviceToken, string languageCode, bool isNotStealth, MasterVersion masterVersion, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            // The seven values go to the ForceLoginRequest constructor in this exact order. Since
            // deviceName, deviceToken and languageCode are all strings, swapping two of them would
            // still compile.
            return api.ForceLoginAsync(new global::Belsavio.DataModels.ForceLoginRequest(userId, deviceName, clientPlatform, deviceToken, languageCode, isNotStealth, masterVersion), ct, progress);
        }

        /// <summary>予想外の例外のログ</summary>
        public static Task LogUnexpectedExceptionAsync(this IAdminToolsApi api, LogUnexpectedExceptionRequest arg)
        {
            // Makes the same api call as the other overload but is typed as a plain Task, so
            // callers get no result value.
            return api.LogUnexpectedExceptionAsync(arg, default(CancellationToken), null);
        }

        /// <summary>予想外の例外のログ</summary>
        public static Task<System.Null> LogUnexpectedExceptionAsync(this IAdminToolsApi api, UnexpectedExceptionLog log, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            // The UnexpectedExceptionLog is wrapped in a LogUnexpectedExceptionRequest before the
            // call, and the token and progress are passed through unchanged.
            return api.LogUnexpectedExceptionAsync(new global::Belsavio.DataModels.LogUnexpectedExceptionRequest(log), ct, progress);
        }

        /// <summary>[課金処理]SKU商品を強制的に購入する</summary>
        public static Task<ForceBuySkuItemResponse> ForceBuySkuItemAsync(this IAdminToolsApi api, ForceBuySkuItemRequest arg)
        {
            // Uses no cancellation and no progress reporting. The field overload below allows
            // both.
            return api.ForceBuySkuItemAsync(arg, default(CancellationToken), null);
        }

        /// <summary>[課金処理]SKU商品を強制的に購入する</summary>
        public static Task<ForceBuySkuItemResponse> ForceBuySkuItemAsync(this IAdminToolsApi api, int gameSkuId, int skuGroupId, CancellationToken ct = default(CancellationToken), System.IProgress<float> progress = null)
        {
            // gameSkuId and skuGroupId are both int, so the compiler cannot catch them being
            // passed in the wrong order.
            return api.ForceBuySkuItemAsync(new global::Belsavio.DataModels.ForceBuySkuItemRequest(gameSkuId, skuGroupId), ct, progress);
        }
    }
}
