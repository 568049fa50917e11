using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ISocialAccountApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class ISocialAccountApiExtensions
    {
        /// <summary>
        /// ソーシャルアカウントの存在有無を確認する。
        /// </summary>
        /// <parameter cref="arg">GetSocialAccountExistsRequest</parameter>
        /// <returns>GetSocialAccountExistsResponse</returns>
        public static Task<GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(this ISocialAccountApi api, GetSocialAccountExistsRequest arg)
        {
            // Forwarded with the default token.
            return api.GetSocialAccountExistsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ソーシャルアカウントの存在有無を確認する。
        /// </summary>
        /// <returns>GetSocialAccountExistsResponse</returns>
        /// <param name="type">リクエストの発信元のプラットフォーム.</param>
        public static Task<GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(this ISocialAccountApi api, SocialType type, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Only the platform type is sent; the server identifies the account being checked.
            return api.GetSocialAccountExistsAsync(new GetSocialAccountExistsRequest(type), ct, progress);
        }

        /// <summary>
        /// ソーシャルアカウントにより、別の未アソシエートのアカウントが存在するか確認する。
        /// </summary>
        /// <parameter cref="arg">GetSocialAccountOtherAssociationRequest</parameter>
        /// <returns>GetSocialAccountOtherAssociationResponse</returns>
        public static Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(this ISocialAccountApi api, GetSocialAccountOtherAssociationRequest arg)
        {
            // Sent unchanged, with no cancellation.
            return api.GetSocialAccountOtherAssociationAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ソーシャルアカウントにより、別の未アソシエートのアカウントが存在するか確認する。
        /// </summary>
        /// <returns>GetSocialAccountOtherAssociationResponse</returns>
        /// <param name="account">ソーシャルアカウント.</param>
        public static Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(this ISocialAccountApi api, SocialAccount account, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Checks for a different account not yet linked to this social account, before a
            // register or a login.
            return api.GetSocialAccountOtherAssociationAsync(new GetSocialAccountOtherAssociationRequest(account), ct, progress);
        }

        /// <summary>
        /// ソーシャルアカウントの登録処理を行う。
        /// </summary>
        /// <parameter cref="arg">RegisterSocialAccountRequest</parameter>
        /// <returns>RegisterSocialAccountResponse</returns>
        public static Task<RegisterSocialAccountResponse> RegisterSocialAccountAsync(this ISocialAccountApi api, RegisterSocialAccountRequest arg)
        {
            // Registration goes through and cannot be cancelled.
            return api.RegisterSocialAccountAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ソーシャルアカウントの登録処理を行う。
        /// </summary>
        /// <returns>RegisterSocialAccountResponse</returns>
        /// <param name="account">ソーシャルアカウント.</param>
        public static Task<RegisterSocialAccountResponse> RegisterSocialAccountAsync(this ISocialAccountApi api, SocialAccount account, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The social account is wrapped as given.
            return api.RegisterSocialAccountAsync(new RegisterSocialAccountRequest(account), ct, progress);
        }

        /// <summary>
        /// ソーシャルアカウントのログイン処理を行う。
        /// </summary>
        /// <parameter cref="arg">LoginSocialAccountRequest</parameter>
        /// <returns>LoginSocialAccountResponse</returns>
        public static Task<LoginSocialAccountResponse> LoginSocialAccountAsync(this ISocialAccountApi api, LoginSocialAccountRequest arg)
        {
            // Login with the default token and no progress.
            return api.LoginSocialAccountAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ソーシャルアカウントのログイン処理を行う。
        /// </summary>
        /// <returns>LoginSocialAccountResponse</returns>
        /// <param name="account">ソーシャルアカウント.</param>
        /// <param name="deviceName">デバイス名.</param>
        /// <param name="clientPlatform">ログインに使用したプラットフォーム.</param>
        /// <param name="osVersion">OSのバージョン.</param>
        /// <param name="deviceToken">プッシュ通知用のトークン.</param>
        /// <param name="trackingId">計測ツールトラッキングID.</param>
        /// <param name="languageCode">言語コード.</param>
        /// <param name="masterVersion">マスター約のバージョン.</param>
        public static Task<LoginSocialAccountResponse> LoginSocialAccountAsync(this ISocialAccountApi api, SocialAccount account, string deviceName, ClientPlatformType clientPlatform, string osVersion, string deviceToken, string trackingId, string languageCode, MasterVersion masterVersion, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Same field order as the portable login, without the TORVATRA fields. Several adjacent
            // strings would still compile if swapped, so keep this order in step with
            // LoginSocialAccountRequest.
            return api.LoginSocialAccountAsync(new LoginSocialAccountRequest(account, deviceName, clientPlatform, osVersion, deviceToken, trackingId, languageCode, masterVersion), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
