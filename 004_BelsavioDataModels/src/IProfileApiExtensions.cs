/*
 * Convenience overloads for profile calls: the one-line comment, profile and outline lookups,
 * memorial titles, user icons and captured-valiant records. Every call except the icon list comes
 * in a pair. One form forwards a prebuilt request with a never-cancelled token and null progress.
 * The other builds the request from its arguments in the constructor's order and passes the
 * caller's ct and progress through. No method validates arguments or keeps state, and each returns
 * the implementation's Task as is. An exception from a request constructor therefore surfaces
 * synchronously at the call site.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IProfileApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IProfileApiExtensions
    {
        /// <summary>
        /// ユーザーの一言コメントを新しいデータで置き換える。
        /// </summary>
        /// <parameter cref="arg">UpdateProfileCommentRequest</parameter>
        /// <returns>UpdateProfileCommentResponse</returns>
        public static Task<UpdateProfileCommentResponse> UpdateProfileCommentAsync(this IProfileApi api, UpdateProfileCommentRequest arg)
        {
            // Forwards the prebuilt comment request with no cancellation and no progress
            // reporting.
            return api.UpdateProfileCommentAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザーの一言コメントを新しいデータで置き換える。
        /// </summary>
        /// <returns>UpdateProfileCommentResponse</returns>
        /// <param name="comment">ユーザーの一言コメント.</param>
        public static Task<UpdateProfileCommentResponse> UpdateProfileCommentAsync(this IProfileApi api, string comment, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The comment string is wrapped as given; an empty or null comment is not checked
            // here, so whatever replacement rule applies is left to IProfileApi.
            return api.UpdateProfileCommentAsync(new UpdateProfileCommentRequest(comment), ct, progress);
        }

        /// <summary>
        /// ユーザープロフィールを取得する。
        /// </summary>
        /// <parameter cref="arg">GetUserForProfileRequest</parameter>
        /// <returns>GetUserForProfileResponse</returns>
        public static Task<GetUserForProfileResponse> GetUserForProfileAsync(this IProfileApi api, GetUserForProfileRequest arg)
        {
            // Same shortcut pattern as the other request-object overloads.
            return api.GetUserForProfileAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザープロフィールを取得する。
        /// </summary>
        /// <returns>GetUserForProfileResponse</returns>
        /// <param name="worldId">ワールドID （省略時: 自身のユーザーをゲスト情報を取得する）.</param>
        /// <param name="userId">対象ユーザーID.</param>
        /// <param name="userName">対象ユーザー名.</param>
        public static Task<GetUserForProfileResponse> GetUserForProfileAsync(this IProfileApi api, int? worldId, int userId, string userName, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // worldId is nullable and may be null, while userId is a plain int and userName a
            // string. All three go into GetUserForProfileRequest in this order, and none is
            // checked or defaulted in this method.
            return api.GetUserForProfileAsync(new GetUserForProfileRequest(worldId, userId, userName), ct, progress);
        }

        /// <summary>
        /// ユーザーの称号を取得する。
        /// </summary>
        /// <parameter cref="arg">GetUserMemorialTitlesRequest</parameter>
        /// <returns>GetUserMemorialTitlesResponse</returns>
        public static Task<GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(this IProfileApi api, GetUserMemorialTitlesRequest arg)
        {
            // Forwards the prebuilt memorial-title request unchanged.
            return api.GetUserMemorialTitlesAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザーの称号を取得する。
        /// </summary>
        /// <returns>GetUserMemorialTitlesResponse</returns>
        /// <param name="worldId">ワールドID （省略時: 自分のユーザー情報を取得する）.</param>
        /// <param name="userId">対象ユーザーID（省略時: 自分のユーザー情報を取得する）. worldIdが指定されている場合は指定しないとエラー.</param>
        public static Task<GetUserMemorialTitlesResponse> GetUserMemorialTitlesAsync(this IProfileApi api, int? worldId, int? userId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // worldId and userId are both int?, so swapping them still compiles; keep worldId
            // first. Per the parameter docs, a worldId without a userId is an error, but this
            // method does not enforce that. Both values are passed on as given, null included.
            return api.GetUserMemorialTitlesAsync(new GetUserMemorialTitlesRequest(worldId, userId), ct, progress);
        }

        /// <summary>
        /// ユーザー称号を更新する。
        /// </summary>
        /// <parameter cref="arg">UpdateUserMemorialTitleRequest</parameter>
        /// <returns>UpdateUserMemorialTitleResponse</returns>
        public static Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(this IProfileApi api, UpdateUserMemorialTitleRequest arg)
        {
            // Same forwarding pattern; the response comes straight from the implementation.
            return api.UpdateUserMemorialTitleAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザー称号を更新する。
        /// </summary>
        /// <returns>UpdateUserMemorialTitleResponse</returns>
        /// <param name="memorialTitleId">メモリアルタイトルID.</param>
        public static Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitleAsync(this IProfileApi api, int? memorialTitleId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // memorialTitleId is nullable, and a null is passed into the request as a distinct
            // value rather than being replaced by zero.
            return api.UpdateUserMemorialTitleAsync(new UpdateUserMemorialTitleRequest(memorialTitleId), ct, progress);
        }

        /// <summary>
        /// ユーザーアイコンの一覧を取得する。
        /// </summary>
        /// <parameter cref="arg">GetAvailableUserIconsRequest</parameter>
        /// <returns>GetAvailableUserIconsResponse</returns>
        public static Task<GetAvailableUserIconsResponse> GetAvailableUserIconsAsync(this IProfileApi api)
        {
            // The icon list has no request object, so only the never-cancelled token and null
            // progress are supplied.
            return api.GetAvailableUserIconsAsync(default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザーアイコンを選択できるように変更する。
        /// </summary>
        /// <parameter cref="arg">UpdateUserIconRequest</parameter>
        /// <returns>UpdateUserIconResponse</returns>
        public static Task<UpdateUserIconResponse> UpdateUserIconAsync(this IProfileApi api, UpdateUserIconRequest arg)
        {
            // Forwards a prebuilt UpdateUserIconRequest untouched.
            return api.UpdateUserIconAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユーザーアイコンを選択できるように変更する。
        /// </summary>
        /// <returns>UpdateUserIconResponse</returns>
        /// <param name="id">ユーザーアイコン（0で非表示）.</param>
        public static Task<UpdateUserIconResponse> UpdateUserIconAsync(this IProfileApi api, int id, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The id goes into the request unchanged; the parameter docs give 0 as the hidden-icon
            // value, and this method treats 0 like any other int.
            return api.UpdateUserIconAsync(new UpdateUserIconRequest(id), ct, progress);
        }

        /// <summary>
        /// ワールドを指定してユーザーの概要を取得する。
        /// </summary>
        /// <parameter cref="arg">GetUserOutlineFromWorldRequest</parameter>
        /// <returns>GetUserOutlineFromWorldResponse</returns>
        public static Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(this IProfileApi api, GetUserOutlineFromWorldRequest arg)
        {
            // Same shortcut pattern for the world-scoped outline lookup.
            return api.GetUserOutlineFromWorldAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ワールドを指定してユーザーの概要を取得する。
        /// </summary>
        /// <returns>GetUserOutlineFromWorldResponse</returns>
        /// <param name="worldId">ワールドID.</param>
        /// <param name="username">ユーザー名.</param>
        public static Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorldAsync(this IProfileApi api, int worldId, string username, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // worldId (int) comes before username (string) in the request constructor; a null or
            // empty username is not rejected here.
            return api.GetUserOutlineFromWorldAsync(new GetUserOutlineFromWorldRequest(worldId, username), ct, progress);
        }

        /// <summary>
        /// ユニバースからユーザーの概要を取得する。
        /// </summary>
        /// <parameter cref="arg">GetUserOutlineFromUniverseRequest</parameter>
        /// <returns>GetUserOutlineFromUniverseResponse</returns>
        public static Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(this IProfileApi api, GetUserOutlineFromUniverseRequest arg)
        {
            // Forwards the prebuilt universe-wide outline request.
            return api.GetUserOutlineFromUniverseAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// ユニバースからユーザーの概要を取得する。
        /// </summary>
        /// <returns>GetUserOutlineFromUniverseResponse</returns>
        /// <param name="username">ユーザー名.</param>
        public static Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverseAsync(this IProfileApi api, string username, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Unlike the world-scoped lookup, only a username is sent; no world is involved in
            // this request.
            return api.GetUserOutlineFromUniverseAsync(new GetUserOutlineFromUniverseRequest(username), ct, progress);
        }

        /// <summary>
        /// プロフィールから討ち取った戦績を取得する。
        /// </summary>
        /// <parameter cref="arg">GetCapturedValiantsRequest</parameter>
        /// <returns>GetCapturedValiantsResponse</returns>
        public static Task<GetCapturedValiantsResponse> GetCapturedValiantsAsync(this IProfileApi api, GetCapturedValiantsRequest arg)
        {
            // Same shortcut pattern for captured-valiant records.
            return api.GetCapturedValiantsAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// プロフィールから討ち取った戦績を取得する。
        /// </summary>
        /// <returns>GetCapturedValiantsResponse</returns>
        /// <param name="worldId">ワールドID.</param>
        /// <param name="userId">対象ユーザーID.</param>
        public static Task<GetCapturedValiantsResponse> GetCapturedValiantsAsync(this IProfileApi api, int worldId, int userId, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // worldId and userId are both ints, so swapping them still compiles. Keep worldId
            // first, matching GetCapturedValiantsRequest.
            return api.GetCapturedValiantsAsync(new GetCapturedValiantsRequest(worldId, userId), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
