/*
 * Bookmark helpers that build the add, remove and update requests from plain arguments and forward
 * them to IBookmarkApi with the cancellation token.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IBookmarkApiExtensions
    {
        /// <summary>
        /// type defaults to BookmarkType.Favorite here and in UpdateBookmarkAsync, and position may
        /// be left null.
        /// </summary>
        public static Task<AddBookmarkResponse> AddBookmarkAsync(this IBookmarkApi api, string name = null, BookmarkType type = BookmarkType.Favorite, GlobalPosition position = null, CancellationToken ct = default(CancellationToken)) => api.AddBookmarkAsync(new AddBookmarkRequest(name, type, position), ct);

        public static Task<RemoveBookmarkResponse> RemoveBookmarkAsync(this IBookmarkApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.RemoveBookmarkAsync(new RemoveBookmarkRequest(id), ct);

        public static Task<UpdateBookmarkResponse> UpdateBookmarkAsync(this IBookmarkApi api, int id = default(int), string name = null, BookmarkType type = BookmarkType.Favorite, CancellationToken ct = default(CancellationToken)) => api.UpdateBookmarkAsync(new UpdateBookmarkRequest(id, name, type), ct);

    }
}
