/*
 * Declares profile calls: updating the comment, reading profile data, reading and setting memorial
 * titles, reading and setting the user icon, looking up a user outline within a world or across
 * the universe, and reading captured valiant status. GetAvailableUserIconsAsync is the only member
 * without a request object. Each call has its own request and response types and accepts a
 * CancellationToken and an IProgress<float>.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    /// <summary>
    /// The two outline lookups are separate members with different request types, one scoped to a
    /// world and one to the universe. A caller selects the scope by choosing which method to call.
    /// </summary>
    public interface IProfileApi
    {
        /// <summary>
        /// プロフィールコメントを設定する
        /// </summary>
        Task<UpdateProfileCommentResponse> UpdateProfileCommentAsync(UpdateProfileCommentRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// プロフィール表示用データを取得する
        /// </summary>
        Task<GetUserForProfileResponse> GetUserForProfileAsync(GetUserForProfileRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 獲得顕彰称号を取得する
        /// </summary>
        Task<GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(GetUserMemorialTitlesRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 表示に設定する称号を設定する
        /// </summary>
        Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(UpdateUserMemorialTitleRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// プロフィールアイコンを取得する
        /// </summary>
        Task<GetAvailableUserIconsResponse> GetAvailableUserIconsAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// プロフィールアイコンを設定する
        /// </summary>
        Task<UpdateUserIconResponse> UpdateUserIconAsync(UpdateUserIconRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ワールド内のユーザーの概要を取得する
        /// </summary>
        Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(GetUserOutlineFromWorldRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// ユーザーIdから世界内ユーザーを取得する
        /// </summary>
        Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(GetUserOutlineFromUniverseRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 英傑捕虜状況を取得する
        /// </summary>
        Task<GetCapturedValiantsResponse> GetCapturedValiantsAsync(GetCapturedValiantsRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
