/*
 * Declares social account calls: checking whether an account exists, checking whether another user
 * has it registered, registering it, and logging in with it. Each takes a request object, a
 * CancellationToken and an IProgress<float>, and returns a Task of its own response type.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    public interface ISocialAccountApi
    {
        /// <summary>
        /// ソーシャルアカウントが存在するか調べる
        /// </summary>
         Task<GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(GetSocialAccountExistsRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ソーシャルアカウントを登録されているユーザーがいるか調べる
        /// </summary>
         Task<GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(GetSocialAccountOtherAssociationRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ソーシャルアカウントを登録する
        /// </summary>
         Task<RegisterSocialAccountResponse> RegisterSocialAccountAsync(RegisterSocialAccountRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ソーシャルアカウントでログインする
        /// </summary>
         Task<LoginSocialAccountResponse> LoginSocialAccountAsync(LoginSocialAccountRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
