/*
 * Declares calls for a portable account: logging in with it, registering it, reading it, and
 * changing its login ID or password. GetPortableAccountAsync is the only member without a request
 * object. All members take a CancellationToken and an IProgress<float> and return a Task of their
 * own response type.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// Changing the login ID and changing the password are separate members with separate request
    /// types, so each credential is changed by its own call.
    /// </summary>
    public interface IPortableAccountApi
    {
        /// <summary>
        /// 引継ぎアカウントでログインする
        /// </summary>
        Task<LoginPortableAccountResponse> LoginPortableAccountAsync(LoginPortableAccountRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 引継ぎアカウントを登録します
        /// </summary>
        Task<RegisterPortableAccountResponse> RegisterPortableAccountAsync(RegisterPortableAccountRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 引継ぎアカウントを取得する
        /// </summary>
        Task<GetPortableAccountResponse> GetPortableAccountAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ログインIDを変更する
        /// </summary>
        Task<ChangePortableAccountIdResponse> ChangePortableAccountIdAsync(ChangePortableAccountIdRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// パスワードを変更する
        /// </summary>
        Task<ChangePortableAccountPasswordResponse> ChangePortableAccountPasswordAsync(ChangePortableAccountPasswordRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
