/*
 * Declares startup calls: getting the server URL and game settings, logging in, fetching login
 * data, reading and accepting the user policy, registering a user and initializing the hero.
 * GetLoginDataAsync and AcceptUserPolicyAsync take no request object, and AcceptUserPolicyAsync is
 * typed Task<Null>. The others carry a request and return their own response type.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// The interface itself declares no order between these calls. Every member accepts a
    /// CancellationToken and an IProgress&lt;float&gt;.
    /// </summary>
    public interface IStartupApi
    {
        /// <summary>
        /// ゲーム起動でのサーバーURLを取得します。
        /// </summary>
        Task<GetServerUrlResponse> GetServerUrlAsync(GetServerUrlRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ゲーム起動でのサーバー設定を取得します。
        /// </summary>
        Task<GetGameSettingResponse> GetGameSettingAsync(GetGameSettingRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ログイン
        /// </summary>
        Task<LoginResponse> LoginAsync(LoginRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ログインで取るAPI群
        /// </summary>
        Task<GetLoginDataResponse> GetLoginDataAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ユーザー規約を取得します。
        /// </summary>
        Task<GetUserPolicyResponse> GetUserPolicyAsync(GetUserPolicyRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 利用規約に同意する
        /// </summary>
        Task<Null> AcceptUserPolicyAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ユーザーを登録します。
        /// </summary>
        Task<RegisterUserResponse> RegisterUserAsync(RegisterUserRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ヒーロー初期化
        /// </summary>
        Task<InitializeHeroResponse> InitializeHeroAsync(InitializeHeroRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
