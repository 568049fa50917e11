/*
 * Exposes the user blacklist held in the repository and its capacity from master data, and
 * forwards add and remove requests to the API; the list itself is only read here, never changed
 * locally.
 */
using System.Linq;
using System.Threading.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    /// <summary>
    /// ブラックリスト管理
    /// </summary>
    public class BlacklistModel : ChildModelBase
    {
        private IBlacklistApi Api => Parent.Api;

        /// <summary>
        /// 上限数
        /// </summary>
        public int Capacity => Parent.Masters.SmallMasterBlacklist.Capacity;

        /// <summary>
        /// ブラックリストユーザー一覧
        /// </summary>
        public INotifyItemChangedInventory<UserOutline> BlacklistUsers => Parent.Repository.BlacklistUsers;

        /// <summary>
        /// 追加可能
        /// </summary>
        public bool CanAddUser
        {
            get
            {
                // Items is read again on every call, so the answer follows the repository's
                // current list.
                var users = BlacklistUsers.Items;
                var userCount = users?.Count() ?? 0;
                // A null item list counts as empty; with Capacity 10 and 10 users, adding is
                // refused.
                return Capacity > userCount;
            }
        }


        /// <summary>
        /// ブラックリスト登録済みかどうか
        /// </summary>
        public bool IsBlacklisted(int userId) => BlacklistUsers.GetItem(userId.ToIdentity()) != null;


        /// <summary>
        /// ブラックリスト追加
        /// </summary>
        public Task AddBlacklistAsync(int userId) => Api.AddBlacklistAsync(userId);

        /// <summary>
        /// ブラックリスト削除
        /// </summary>
        public Task RemoveBlacklist(int userId) => Api.RemoveBlacklistAsync(userId);
    }
}
