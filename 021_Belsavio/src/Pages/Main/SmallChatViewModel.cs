/*
 * Mirrors the chat model's room inventory as an ordered list of small chat entries and tracks
 * which entry is selected. Nothing is wired until first attach: then room added and removed events
 * are subscribed, existing rooms are seeded, and the selection starts on the first Field chat or
 * else index 0. Each selection change flags the entry at that index, marks that room read up to
 * its latest id, and publishes the index through IndexChanged. List changes republish the current
 * index too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Common.Chat;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Main
{
    public class SmallChatViewModel : DisposeOnDetachingBindableBase
    {
        private readonly ChatModel _chat;

        public SmallChatViewModel(ChatModel chat)
        {
            _chat = chat;
        }

        #region ChatGroups

        /// <summary>
        /// Entries are only appended or removed here, never reordered, so an index into this
        /// collection is the selection key shared by SelectedIndex, ToggleModels and
        /// CreateDialogModel.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<SmallChatContentModel> _chatGroups = new System.Collections.ObjectModel.ObservableCollection<SmallChatContentModel>();

        public System.Collections.ObjectModel.ObservableCollection<SmallChatContentModel> ChatGroups
        {
            get { return _chatGroups; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The subscriptions are made before seeding from Items. OnChatGroupAdded skips ids
            // already present, so a room reported both ways is added once.
            Disposables.Add(_chat.ChatRooms.ItemAdded().Subscribe(r =>
            {
                OnChatGroupAdded(r);
            }));

            Disposables.Add(_chat.ChatRooms.ItemRemoved().Subscribe(r =>
            {
                OnRemoveChatGroup(r);
            }));

            foreach (var item in _chat.ChatRooms.Items)
            {
                OnChatGroupAdded(item);
            }

            // This is hooked after seeding, so the initial adds publish nothing. The unhook is
            // registered in Disposables so that detaching removes the handler.
            _chatGroups.CollectionChanged += OnChatGroupsChanged;
            Disposables.Add(Disposable.Create(() =>
            {
                _chatGroups.CollectionChanged -= OnChatGroupsChanged;
            }));

            // For example, entries [other, Field, Field] select index 1. With no Field entry, or
            // an empty list, index 0 is used.
            var firstFieldChat = _chatGroups.FirstOrDefault(x => x.ChatType == ChatType.Field);
            SelectedIndex = firstFieldChat != null ? _chatGroups.IndexOf(firstFieldChat) : 0;
        }

        private void OnChatGroupsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The index may be unchanged, but the entry at it can differ after an add or remove,
            // so listeners are told again.
            _indexChanged.OnNext(_selectedIndex);
        }

        public ChatDialogModel CreateDialogModel(int index)
        {
            // index must be within ChatGroups; the ObservableCollection indexer throws
            // ArgumentOutOfRangeException otherwise.
            return new ChatDialogModel(_chat, ChatGroups[index].ChatGroup);
        }

        #endregion

        #region SelectedIndex

        // 選択中のグループのインデックス
        private int _selectedIndex = -1;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {   
                // Because the field starts at -1, the first assignment goes through, even an
                // assignment of 0.
                if (_selectedIndex == value)
                {
                    return;
                }

                _selectedIndex = value;
                foreach (var tuple in _chatGroups.Select((model, i) => new { model, i }))
                {
                    // An index outside 0..Count-1 clears every flag, so no room is marked read
                    // below.
                    tuple.model.IsSelected = tuple.i == _selectedIndex;
                }

                var current = _chatGroups.FirstOrDefault(x => x.IsSelected);
                if (current != null)
                {
                    _chat.UpdateLastReadId(current.RoomId, current.LatestId);
                }

                _indexChanged.OnNext(_selectedIndex);
            }
        }

        private readonly Subject<int> _indexChanged = new Subject<int>();
        public IObservable<int> IndexChanged  { get
             {
                 return _indexChanged; 
             }
        }

        #endregion

        #region ChatGroupLength

        public int ChatGroupLength { get { return _chatGroups.Count; } }

        #endregion

        #region ToggleModels

        public PageIndicatorModel[] ToggleModels
        {
            // Builds a new array on each read, in the same order as ChatGroups.
            get { return ChatGroups.Select(x => x.ToggleModel).ToArray(); }
        }

        #endregion


        private void OnChatGroupAdded(ChatMessageInventory inventory)
        {
            if (_chatGroups.Any(g => g.Id == inventory.Id))
            {
                return;
            }
            var ih = InventoryItemHolder.GetItemHolder(_chat.ChatRooms, inventory.Id);
            // The second argument is true only for the first entry added to an empty list.
            var newItem = new SmallChatContentModel(ih, !_chatGroups.Any());
            _chatGroups.Add(newItem);
        }

        /// <summary>
        /// Selection moves to index 0 before removal so the read marker and selection flags are set
        /// while the removed entry still exists; if it was entry 0, the selection is applied again
        /// after removal so the next entry at that index is flagged.
        /// </summary>
        private void OnRemoveChatGroup(IIdentifiable identified)
        {
            var removedGroup = _chatGroups.FirstOrDefault(g => g.Id == identified.Id);
            if (removedGroup != null && removedGroup.IsSelected)
            {
                SelectedIndex = 0;
            }

            if (removedGroup != null)
            {
                _chatGroups.Remove(removedGroup);
            }

            if (removedGroup != null && removedGroup.IsSelected)
            {
                // The index is already 0, so resetting the field to -1 gets past the setter's
                // equality guard.
                _selectedIndex = -1;
                SelectedIndex = 0;
            }
        }
    }
}
