using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using WelneLio.ComponentModel;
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

        /// <summary>
        /// Moves the read marker up to the given message; a marker already past it stays.
        /// </summary>
        public void ReadUpTo(ChatId id)
        {
            if (id != null && id.GroupId == GroupId && id.MessageId > (Storage.Setting.LatestMessageId ?? 0)) Storage.Setting.LatestMessageId = id.MessageId;
            Refresh();
        }
    }

    /// <summary>
    /// One chat group seen as a room: an inventory of its shown messages, newest first, with its
    /// unread count and read marker.
    /// </summary>
    public class ChatMessageInventory : INotifyItemChangedInventory<ChatContent>, IIdentifiable
    {
        readonly ChatModelGroup _group;

        public ChatMessageInventory(ChatModelGroup group)
        {
            _group = group;
        }

        public ChatGroup ChatGroup => _group.Group;
        public Identity Id => ((IIdentifiable)_group).Id;
        public INotifyItemChangedItem<int> UnreadCount => _group.UnreadCount;
        public ChatId LatestId => _group.LatestId;

        /// <summary>
        /// Each change of the shown messages is published as a reset to the whole list.
        /// </summary>
        public IObservable<IInventoryItemChangedArg<ChatContent>> Changed =>
            System.Reactive.Linq.Observable.Select(_group.Contents.CollectionChangedAsObservable(), _ => InventoryItemChangedArg.Reset<ChatContent>(_group.Contents.ToArray()));

        public int Count => _group.Contents.Count;
        public IEnumerable<ChatContent> Items => _group.Contents.ToArray();
        public ChatContent GetItem(Identity id) => _group.Contents.FirstOrDefault(x => ((IIdentifiable)x).Id == id);
        public IEnumerable<ChatContent> GetItems(int sort) => Items;
        public IEnumerator<ChatContent> GetEnumerator() => Items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Marks every message of the room read.
        /// </summary>
        public void ReadAll() => _group.ReadUpTo(_group.LatestId);
    }

    /// <summary>
    /// The rooms of the chat groups, kept to the groups as they come and go; GetItems gives them in
    /// the groups' order.
    /// </summary>
    public class ChatMessageInventories : DictionaryInventory<ChatMessageInventory>
    {
        readonly System.Collections.ObjectModel.ObservableCollection<ChatModelGroup> _groups;

        public ChatMessageInventories(System.Collections.ObjectModel.ObservableCollection<ChatModelGroup> groups) : base(false)
        {
            _groups = groups;
            Follow();
            _groups.CollectionChanged += (sender, e) => Follow();
        }

        public ChatMessageInventory GetItem(string id) => GetItem(id.ToIdentity());

        public IEnumerable<ChatMessageInventory> GetItems() => _groups.Select(g => GetItem(((IIdentifiable)g).Id)).Where(x => x != null).ToArray();

        void Follow()
        {
            var ids = _groups.Select(g => ((IIdentifiable)g).Id).ToArray();
            foreach (var room in Items.Where(x => !ids.Contains(x.Id))) Remove(room.Id);
            foreach (var group in _groups.Where(g => GetItem(((IIdentifiable)g).Id) == null)) Add(new ChatMessageInventory(group));
        }
    }
}
