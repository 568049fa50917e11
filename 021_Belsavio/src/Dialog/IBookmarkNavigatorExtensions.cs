/*
 * Opens bookmark edit, remove and list dialogs for an IBookmarkNavigatorUser. Each method fetches
 * the BookmarkDialogManager from the user's data bag and forwards its arguments unchanged, keeping
 * no state of its own.
 */
namespace Belsavio.Dialog {
    using System.Threading;
    using System.Threading.Tasks;
    using WelneLio.UI.Controls;
    using Belsavio.Controls;
    using Belsavio.DataModels;

    public static class IBookmarkNavigatorExtensions {
        /// <summary>
        /// Opens the edit dialog for a place given as name, world id and position, not for an
        /// existing Bookmark.
        /// </summary>
        public static Task ShowBookmarkEditDialogAsync(this IBookmarkNavigatorUser user, string name, int worldId, PositionIndex position, CancellationToken ct) {
            var bookmarkDialogManager = user.GetDataBagValue<BookmarkDialogManager>();
            return bookmarkDialogManager.ShowBookmarkEditDialogAsync(name, worldId, position, ct);
        }

        /// <summary>
        /// Opens the edit dialog for an existing Bookmark instead of separate name and position
        /// values.
        /// </summary>
        public static Task ShowBookmarkEditDialogAsync(this IBookmarkNavigatorUser user, Bookmark bookmark, CancellationToken ct) {
            var bookmarkDialogManager = user.GetDataBagValue<BookmarkDialogManager>();
            return bookmarkDialogManager.ShowBookmarkEditDialogAsync(bookmark, ct);
        }

        /// <summary>
        /// The bool result is whatever the manager's remove dialog returns; unlike the edit
        /// overloads, it takes no cancellation token.
        /// </summary>
        public static Task<bool> ShowBookmarkRemoveDialogAsync(this IBookmarkNavigatorUser user, Bookmark bookmark) {
            var bookmarkDialogManager = user.GetDataBagValue<BookmarkDialogManager>();
            return bookmarkDialogManager.ShowBookmarkRemoveDialogAsync(bookmark);
        }

        /// <summary>
        /// Opens the bookmark dialog itself, with no arguments or cancellation token.
        /// </summary>
        public static Task ShowBookmarkDialogAsync(this IBookmarkNavigatorUser user) {
            var bookmarkDialogManager = user.GetDataBagValue<BookmarkDialogManager>();
            return bookmarkDialogManager.ShowBookmarkDialogAsync();
        }
    }
}
