using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using WelneLio.ComponentModel.Inventories;
using WelneLio.Inventories;
using WelneLio.Storage;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    /// <summary>
    /// One chat group: its messages newest first (less those of blacklisted users, and all but
    /// system messages when the group is set so), its stored settings and its unread count.
    /// </summary>
    public class ChatModelGroup : IDisposable, IIdentifiable
    {
        readonly List<ChatContent> _all = new List<ChatContent>();
        readonly INotifyItemChangedInventory<UserOutline> _blacklistUsers;
        readonly ItemHolder<int> _unreadCount = new ItemHolder<int>(0, true);
        readonly CompositeDisposable _subscription = new CompositeDisposable();
        bool _isSelected;

        public ChatModelGroup(
            ChatGroup group,
            INotifyItemChanged<ChatContent> contents,
            INotifyItemChangedInventory<UserOutline> blacklistUsers,
            IStorage storage,
            OptionModel option,
            ApplicationInfo appInfo)
        {
            Group = group;
            _blacklistUsers = blacklistUsers;
            Storage = new ChatStorage(storage, group.Id);
            _subscription.Add(contents.Changed.Subscribe(OnContentsChanged));
            _subscription.Add(blacklistUsers.Changed.Subscribe(_ => Refresh()));
        }

        public ChatGroup Group { get; private set; }
        public string GroupId => Group.Id;
        public ChatStorage Storage { get; }
        public RangeObservableCollection<ChatContent> Contents { get; } = new RangeObservableCollection<ChatContent>();
        public INotifyItemChangedItem<int> UnreadCount => _unreadCount;

        /// <summary>
        /// The newest message received, the one polling reads on from.
        /// </summary>
        public ChatId LatestId => _all.FirstOrDefault()?.Id ?? new ChatId(GroupId, Storage.Setting.LatestMessageId ?? 0);

        /// <summary>
        /// A selected group counts everything as read.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set { _isSelected = value; Refresh(); }
        }

        public bool IsSystemMessageOnly
        {
            get => Storage.Setting.IsSystemMessageOnly;
            set { Storage.Setting.IsSystemMessageOnly = value; Refresh(); }
        }

        internal void UpdateChatGroup(ChatGroup group) => Group = group;

        void OnContentsChanged(IInventoryItemChangedArg<ChatContent> arg)
        {
            if (arg.Action == InventoryItemChangedAction.Reset) _all.Clear();
            var items = arg.Action == InventoryItemChangedAction.Reset ? arg.NewItems : new[] { arg.Item };
            foreach (var c in items.Where(c => c?.Id?.GroupId == GroupId))
            {
                _all.RemoveAll(x => x.Id == c.Id);
                if (arg.Action != InventoryItemChangedAction.Remove) _all.Add(c);
            }
            _all.Sort((x, y) => y.Id.MessageId.CompareTo(x.Id.MessageId));
            Refresh();
        }

        void Refresh()
        {
            var latest = _all.FirstOrDefault()?.Id.MessageId;
            if (_isSelected && latest.HasValue) Storage.Setting.LatestMessageId = latest;
            var read = Storage.Setting.LatestMessageId ?? 0;
            var visible = _all.Where(c => (c.UserOutline == null || _blacklistUsers.GetItem(c.UserOutline.Id.ToIdentity()) == null)
                && (!IsSystemMessageOnly || c.Discriminator == ChatContentType.SystemMessage)).ToArray();
            Contents.Reset(visible);
            _unreadCount.Update(visible.Count(c => c.Id.MessageId > read));
        }

        public void Dispose() => _subscription.Dispose();

        /// <summary>
        /// The group is known by its group id.
        /// </summary>
        Identity IIdentifiable.Id => GroupId.ToIdentity();
    }
}
