/*
 * Serves the add, update and remove bookmark calls from the mock's sync repository. Each handler
 * changes the Bookmarks list through the SyncDifferenceBuffer, confirms that property, and returns
 * the resulting difference after the mock's delay.
 */
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        void InitializeBookmarkMock()
        {
            Api.RegisterAddBookmarkMock(AddBookmark);
            Api.RegisterUpdateBookmarkMock(UpdateBookmark);
            Api.RegisterRemoveBookmarkMock(RemoveBookmark);
        }

        Task<AddBookmarkResponse> AddBookmark(AddBookmarkRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var bookmarks = syncDiff.Repository.Bookmarks.Items.ToArray();
            // For example, with a capacity of 5 and 5 bookmarks already stored, the add is
            // rejected.
            if (bookmarks.Length >= syncDiff.Repository.BookmarkCapacity.Item.Value)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "ブックマークの上限に達しています。");

            // New ids follow the highest existing one: no bookmarks gives 0 + 1 = 1, and ids 1 and
            // 4 give 5. Freed ids are not reused.
            var id = bookmarks.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            var diff = syncDiff.Add(SyncRepositoryProperties.Bookmarks, new Bookmark(id, arg.Name, arg.Type, arg.Position));
            // The answer carries the difference, so it is not polled again.
            syncDiff.ConfirmOnce(SyncRepositoryProperties.Bookmarks);
            return WithDelay(new AddBookmarkResponse(diff));
        }

        Task<UpdateBookmarkResponse> UpdateBookmark(UpdateBookmarkRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // The stored bookmark is cloned so it is not changed before Update records the
            // difference; its Position stays as it was.
            var bookmark = GetBookmark(syncDiff, arg.Id).DeepClone();
            bookmark.Name = arg.Name;
            bookmark.Type = arg.Type;
            var diff = syncDiff.Update<Bookmark>(SyncRepositoryProperties.Bookmarks, bookmark);
            syncDiff.ConfirmOnce(SyncRepositoryProperties.Bookmarks);
            return WithDelay(new UpdateBookmarkResponse(diff));
        }

        Task<RemoveBookmarkResponse> RemoveBookmark(RemoveBookmarkRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // Removal passes the stored instance found by id.
            var diff = syncDiff.Remove(SyncRepositoryProperties.Bookmarks, GetBookmark(syncDiff, arg.Id));
            syncDiff.ConfirmOnce(SyncRepositoryProperties.Bookmarks);
            return WithDelay(new RemoveBookmarkResponse(diff));
        }

        /// <summary>
        /// Update and remove both fail here for an id that is not in the repository.
        /// </summary>
        static Bookmark GetBookmark(SyncDifferenceBuffer syncDiff, int id) =>
            syncDiff.Repository.Bookmarks.Items.FirstOrDefault(x => x.Id == id)
            ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, id + "はブックマークに無いものです。");
    }
}
