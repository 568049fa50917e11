using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IPortableAccountApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IPortableAccountApiExtensions
    {
        /// <summary>
        /// ポータブルアカウントのログイン処理を行う。
        /// </summary>
        /// <parameter cref="arg">LoginPortableAccountRequest</parameter>
        /// <returns>LoginPortableAccountResponse</returns>
        public static Task<LoginPortableAccountResponse> LoginPortableAccountAsync(this IPortableAccountApi api, LoginPortableAccountRequest arg)
        {
            // Login with a token that cannot cancel and with no progress reporting.
            return api.LoginPortableAccountAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ポータブルアカウントのログイン処理を行う。
        /// </summary>
        /// <returns>LoginPortableAccountResponse</returns>
        /// <param name="account">ポータブルアカウント.</param>
        /// <param name="torvatraViewerId">DMMのViewerID.</param>
        /// <param name="torvatraOnetimeToken">DMMのOnetimeToken.</param>
        /// <param name="deviceName">デバイス名.</param>
        /// <param name="clientPlatform">ログインに使用したプラットフォーム.</param>
        /// <param name="osVersion">OSのバージョン.</param>
        /// <param name="deviceToken">プッシュ通知用のトークン.</param>
        /// <param name="trackingId">計測ツールトラッキングID.</param>
        /// <param name="languageCode">言語コード.</param>
        /// <param name="masterVersion">マスター約のバージョン.</param>
        public static Task<LoginPortableAccountResponse> LoginPortableAccountAsync(this IPortableAccountApi api, PortableAccount account, int? torvatraViewerId, string torvatraOnetimeToken, string deviceName, ClientPlatformType clientPlatform, string osVersion, string deviceToken, string trackingId, string languageCode, MasterVersion masterVersion, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The ten values go to the request constructor in this exact order. Several are
            // adjacent strings (torvatraOnetimeToken, deviceName, osVersion, deviceToken, trackingId,
            // languageCode), so swapping two still compiles; keep this order in step with
            // LoginPortableAccountRequest. torvatraViewerId is nullable and may be left out.
            return api.LoginPortableAccountAsync(new LoginPortableAccountRequest(account, torvatraViewerId, torvatraOnetimeToken, deviceName, clientPlatform, osVersion, deviceToken, trackingId, languageCode, masterVersion), ct, progress);
        }

        /// <summary>
        /// ポータブルアカウントの登録済み処理を行う。
        /// </summary>
        /// <parameter cref="arg">RegisterPortableAccountRequest</parameter>
        /// <returns>RegisterPortableAccountResponse</returns>
        public static Task<RegisterPortableAccountResponse> RegisterPortableAccountAsync(this IPortableAccountApi api, RegisterPortableAccountRequest arg)
        {
            // Registration is sent as given and cannot be cancelled.
            return api.RegisterPortableAccountAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ポータブルアカウントの登録済み処理を行う。
        /// </summary>
        /// <returns>RegisterPortableAccountResponse</returns>
        /// <param name="account">ポータブルアカウント.</param>
        public static Task<RegisterPortableAccountResponse> RegisterPortableAccountAsync(this IPortableAccountApi api, PortableAccount account, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Only the account goes into the request; ct and progress are forwarded.
            return api.RegisterPortableAccountAsync(new RegisterPortableAccountRequest(account), ct, progress);
        }

        /// <summary>
        /// ポータブルアカウント情報を取得する。
        /// </summary>
        /// <parameter cref="arg">GetPortableAccountRequest</parameter>
        /// <returns>GetPortableAccountResponse</returns>
        public static Task<GetPortableAccountResponse> GetPortableAccountAsync(this IPortableAccountApi api)
        {
            // Applies the standard defaults: no cancellation and no progress.
            return api.GetPortableAccountAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// ポータブルアカウントのログインIDを変更する。
        /// </summary>
        /// <parameter cref="arg">ChangePortableAccountIdRequest</parameter>
        /// <returns>ChangePortableAccountIdResponse</returns>
        public static Task<ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(this IPortableAccountApi api, ChangePortableAccountIdRequest arg)
        {
            // The caller-built request is sent with no cancellation.
            return api.ChangePortableAccountIdAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ポータブルアカウントのログインIDを変更する。
        /// </summary>
        /// <returns>ChangePortableAccountIdResponse</returns>
        /// <param name="id">ポータブルアカウントのログインID.</param>
        public static Task<ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(this IPortableAccountApi api, string id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The new login id is wrapped unchecked; validating its format is left to the server.
            return api.ChangePortableAccountIdAsync(new ChangePortableAccountIdRequest(id), ct, progress);
        }

        /// <summary>
        /// ポータブルアカウントのパスワードを変更する。
        /// </summary>
        /// <parameter cref="arg">ChangePortableAccountPasswordRequest</parameter>
        /// <returns>ChangePortableAccountPasswordResponse</returns>
        public static Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(this IPortableAccountApi api, ChangePortableAccountPasswordRequest arg)
        {
            // The password request is sent as built, with a token that cannot cancel.
            return api.ChangePortableAccountPasswordAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ポータブルアカウントのパスワードを変更する。
        /// </summary>
        /// <returns>ChangePortableAccountPasswordResponse</returns>
        /// <param name="password">新しいパスワード.</param>
        public static Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(this IPortableAccountApi api, string password, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The new password string goes straight into the request with nothing done to it here.
            return api.ChangePortableAccountPasswordAsync(new ChangePortableAccountPasswordRequest(password), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
