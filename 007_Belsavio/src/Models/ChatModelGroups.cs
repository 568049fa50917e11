/*
 * Keeps an ordered, observable list of chat group models in step with a changing inventory of chat
 * groups. The binder orders both sides with ItemSortHelper.ChatGroupComparer, comparing each
 * source item to a model's Group. For each source item, GetOrAdd either updates the model already
 * bound to it or builds a new one. After every inventory change the current selection is resolved
 * again by GroupId, so a selection whose group has gone falls back to the first group. Bulk load,
 * save and reset loop over each group's own Storage, while ClearAll wipes the shared chat folder.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.Storage;
using GeneratedCommon;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Pages.Chat;
using WelneLio.ComponentModel.Inventories;

namespace Belsavio.Models
{
    public class ChatModelGroups : IDisposable
    {

        /// <summary>
        /// Kept only for ClearAll; each group gets the same storage through GetOrAdd.
        /// </summary>
        IStorage _storage;

        public RangeObservableCollection<ChatModelGroup> Groups { get; } = new RangeObservableCollection<ChatModelGroup>();
        CompositeDisposable _subscription = new CompositeDisposable();

        /// <summary>
        /// 初期化。
        /// </summary>
        public ChatModelGroups(
            INotifyItemChangedInventory<ChatGroup> groups,
            INotifyItemChanged<ChatContent> contents,
            INotifyItemChangedInventory<UserOutline> blacklistUsers,
            IStorage storage,
            OptionModel option,
            ApplicationInfo appInfo)
        {

            _storage = storage;

            // The binder passes the model already matched to a source item, or null when there is
            // none, so models are reused rather than rebuilt on each change.
            var binder = ObservableBinder.CreateWithDispose<ChatGroup, ChatModelGroup>(
                Selector.Create<ChatGroup, ChatModelGroup, ChatGroup>(
                    source: (ChatGroup source, ChatModelGroup exsited) => GetOrAdd(source, exsited, contents, blacklistUsers, storage, option, appInfo),
                    sourceToOrderFunc: x => x,
                    targetToOrderFunc: x => x.Group,
                    comparer: ItemSortHelper.ChatGroupComparer));

            _subscription.Add(Groups.Bind(groups, binder));
            // Reassigning the stored selection makes the setter look it up again by GroupId in the
            // current Groups; when that group is gone, the first group, or null for an empty list,
            // becomes selected.
            _subscription.Add(groups.Changed.Subscribe(_ => SelectedGroup = _selectedGroup));
        }

        public void Dispose() => _subscription.Dispose();

        ChatModelGroup GetOrAdd(
            ChatGroup group,
            ChatModelGroup exsisted,
            INotifyItemChanged<ChatContent> contents,
            INotifyItemChangedInventory<UserOutline> blacklistUsers,
            IStorage storage,
            OptionModel option,
            ApplicationInfo appInfo)
        {
            // Null means no model is bound to this group yet.
            if (exsisted == null)
            {
                return new ChatModelGroup(group, contents, blacklistUsers, storage, option, appInfo);
            }
            else
            {
                exsisted.UpdateChatGroup(group);
                return exsisted;
            }
        }

        /// <summary>
        /// 選択中のインデックスを取得または設定します。
        /// 非表示中のチャットグループを考慮します。
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // Counts the groups before the selected one. With ids A, B, C and B selected, idx
                // is 1; with no match, idx equals Count (3) and the getter returns 0.
                var idx = Groups.TakeWhile(x => x.GroupId != _selectedGroup?.GroupId).Count();
                return Groups.Count > idx
                    ? idx
                    : 0;
            }
            set
            {
                // An out-of-range index yields null, which the setter turns into the first group.
                var target = Groups.ElementAtOrDefault(value);
                SelectedGroup = target;
            }
        }

        /// <summary>
        /// 選択中のチャットグループを取得します。
        /// </summary>
        public ChatModelGroup SelectedGroup
        {
            get => _selectedGroup;
            internal set
            {
                // Matching is by GroupId rather than reference, since the passed model may be
                // stale. With Groups empty the target is null.
                var target = value != null
                    ? Groups.FirstOrDefault(x => x.GroupId == value.GroupId) ?? Groups.FirstOrDefault()
                    : Groups.FirstOrDefault();

                // When the resolved target is unchanged, the IsSelected flags are left as they
                // are.
                if (_selectedGroup == target) return;
                _selectedGroup = target;

                // Afterwards only the target has IsSelected set, and all other groups are cleared.
                foreach (var group in Groups)
                {
                    group.IsSelected = (group == target);
                }
            }
        }

        ChatModelGroup _selectedGroup;

        /// <summary>
        /// 全グループの内部ストレージを読み込みます。
        /// </summary>
        public void LoadAll()
        {
            foreach (var group in Groups)
                group.Storage.Load();
        }

        /// <summary>
        /// 全グループの内部ストレージを保存します。
        /// </summary>
        public void SaveAll()
        {
            foreach (var group in Groups)
                group.Storage.Save();
        }

        /// <summary>
        /// 全グループの内部ストレージをリセットします。
        /// </summary>
        public void ResetAll()
        {
            foreach (var group in Groups)
                group.Storage.Reset();
        }

        /// <summary>
        /// 全グループの内部ストレージを破棄します。
        /// </summary>
        public void ClearAll() => ChatStorage.Clear(_storage);
    }

}
