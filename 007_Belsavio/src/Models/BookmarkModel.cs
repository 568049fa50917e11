using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.ApplicationModel;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;

namespace Belsavio.Models
{
    /// <summary>
    /// ブックマーク管理
    /// </summary>
    public class BookmarkModel : ChildModelBase
    {
        /// <summary>
        /// All calls go through the parent's API, and the bookmark list and the capacity are read
        /// from the parent repository rather than kept here. The capacity is reached when the
        /// stored limit is less than or equal to the current count. For example, a limit of 20 with
        /// 20 bookmarks counts as full.
        /// </summary>
        private IBookmarkApi Api => Parent.Api;


        /// <summary>
        /// ブックマーク一覧
        /// </summary>
        public INotifyItemChangedInventory<Bookmark> Bookmarks => Parent.Repository.Bookmarks;


        /// <summary>
        /// ブックマーク上限数
        /// </summary>
        public INotifyItemChangedItem<InventoryCapacity> BookmarkCapacity => Parent.Repository.BookmarkCapacity;


        /// <summary>
        /// 登録件数
        /// </summary>
        public int TotalCount => Bookmarks.Items.Count();


        /// <summary>
        /// 上限に達しているかどうか
        /// </summary>
        public bool IsCapacityLack => BookmarkCapacity.Item.Value <= TotalCount;



        /// <summary>
        /// ブックマーク追加
        /// </summary>
        public Task AddBookmarkAsync(string name, BookmarkType type, GlobalPosition position) => Api.AddBookmarkAsync(name, type, position).OnSuccess(_ =>
        {
            // The notification is queued only after the add request succeeds, so a failed request
            // produces no notification. Removing or updating a bookmark queues nothing.
            Notification.Enqueue
            (
                new NotificationBookmarkAdd()
            );
        });

        /// <summary>
        /// ブックマーク削除
        /// </summary>
        public Task RemoveBookmarkAsync(int id) => Api.RemoveBookmarkAsync(id);


        /// <summary>
        /// 変更
        /// </summary>
        public Task UpdateBookmarkAsync(int id, string name, BookmarkType type) => Api.UpdateBookmarkAsync(id, name, type);


        /// <summary>
        /// 保存: an id updates that bookmark, none adds a new one at the position; answers the saved bookmark.
        /// </summary>
        public async Task<Bookmark> Save(int? id, string name, int worldId, PositionIndex position, BookmarkType type)
        {
            if (id.HasValue)
                return (await Api.UpdateBookmarkAsync(id.Value, name, type)).Bookmarks.Item;
            var added = await Api.AddBookmarkAsync(name, type, new GlobalPosition(worldId, position));
            Notification.Enqueue(new NotificationBookmarkAdd());
            return added.Bookmarks.Item;
        }
    }
}
