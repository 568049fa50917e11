/*
 * Keeps a holder of UI containers in step with a sequence of items, one container per item at the
 * same index. The constructor inserts the current items. After that, collection-change events
 * insert, remove, replace or rebuild containers, and each notifying item's PropertyChanged is
 * routed to the update delegate. _disposers runs parallel to the holder, so every index also holds
 * that item's unsubscribe action. Every batch is wrapped in the optional begin and end callbacks,
 * and Dispose drops all subscriptions and disposes the holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace UIData
{
    public class DataBinder
    {
        public static DataBinder<Item, ItemContainer> New<Item, ItemContainer>(IEnumerable<Item> items, IItemsHolder<ItemContainer> itemsHolder, CreateFunc<Item, ItemContainer> create, UpdateAction<Item, ItemContainer> update, Action beginUpdate = null, Action endUpdate = null)
        {
            return new DataBinder<Item, ItemContainer>(items, itemsHolder, create, update, beginUpdate, endUpdate);
        }
        public static DataBinder<Item, ItemContainer> New<Item, ItemContainer>(IEnumerable<Item> items, IItemsHolder<ItemContainer> itemsHolder, CreateFunc<Item, ItemContainer> create, Action beginUpdate = null, Action endUpdate = null)
        {
            // Default update: hands the change to the container's typed IItemContainer<Item> if it
            // has one, else to IItemContainer, and does nothing for any other container.
            UpdateAction<Item, ItemContainer> update = (oldItem, newItem, index, propertyName, container) =>
            {
                if (container is IItemContainer<Item>)
                {
                    var itemContainer = (IItemContainer<Item>)container;
                    itemContainer.InvalidateData(oldItem, newItem, index, propertyName);
                }
                else if (container is IItemContainer)
                {
                    var itemContainer = (IItemContainer)container;
                    itemContainer.InvalidateData(oldItem, newItem, index, propertyName);
                }
            };
            return new DataBinder<Item, ItemContainer>(items, itemsHolder, create, update, beginUpdate, endUpdate);
        }

        public static DataBinder<Item, ItemContainer> New<Item, ItemContainer>(IEnumerable<Item> items, IItemsHolder<ItemContainer> list)
            where ItemContainer : new()
        {
            // Containers come from their parameterless constructor and use the default update
            // above.
            return New(items, list, (item, index) => new ItemContainer());
        }
    }

    public class DataBinder<Item, ItemContainer> : IDisposable
    {
        private IEnumerable<Item> _items;
        private IItemsHolder<ItemContainer> _itemsHolder;
        /// <summary>
        /// Same length and order as the holder; an entry is null when its item does not implement
        /// INotifyPropertyChanged.
        /// </summary>
        private readonly List<Action> _disposers = new List<Action>();
        private CreateFunc<Item, ItemContainer> _create;
        private UpdateAction<Item, ItemContainer> _update;
        private Action _begin;
        private Action _end;

        public DataBinder(IEnumerable<Item> items, IItemsHolder<ItemContainer> itemsHolder, CreateFunc<Item, ItemContainer> create, UpdateAction<Item, ItemContainer> update, 
            Action beginUpdate, Action endUpdate)
        {
            _items = items;
            _itemsHolder = itemsHolder;
            _create = create;
            _update = update;
            _begin = beginUpdate;
            _end = endUpdate;
            var notifying = items as INotifyCollectionChanged;
            if (notifying != null)
            {
                // Subscribed before the first fill; the current items are then added as one Add
                // batch starting at index 0.
                notifying.CollectionChanged += CollectionChanged;
            }
            if (items.Any())
            {
                Insert(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, items.ToArray(), 0));
            }
        }

        public void Update(int index)
        {
            Update(index, null);
        }

        public void Update(int index, string propertyName)
        {
            // Old and new item are the same object here; ElementAt may walk the sequence from its
            // start when it is not a list.
            var item = _items.ElementAt(index);
            var container = _itemsHolder[index];
            _update(item, item, index, propertyName, container);
        }

        public void UpdateAll()
        {
            UpdateAll(null);
        }

        public void UpdateAll(string propertyName)
        {
            int index = 0;
            if(_begin != null) _begin();
            // Assumes the holder has a container for every item; index advances with the
            // enumeration, so item n pairs with container n.
            foreach (var item in _items)
            {
                var container = _itemsHolder[index];
                _update(item, item, index, propertyName, container);
                index++;
            }

            if (_end != null) _end();
        }

        void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Move carries the item's old and new index, so it is a Remove then an Add; a Reset
            // names no items, so every container goes and the list's content is inserted again.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add: Insert(e); break;
                case NotifyCollectionChangedAction.Remove: Remove(e); break;
                case NotifyCollectionChangedAction.Replace: Replace(e); break;
                case NotifyCollectionChangedAction.Move: Remove(e); Insert(e); break;
                case NotifyCollectionChangedAction.Reset:
                    while (_itemsHolder.Count > 0) RemoveAt(0);
                    if (_items.Any()) Insert(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, _items.ToArray(), 0));
                    break;
            }
        }

        void Insert(NotifyCollectionChangedEventArgs e)
        {
            int baseIndex = e.NewStartingIndex;
            int count = e.NewItems.Count;
            if (_begin != null) _begin();
            for (int i = 0; i < count; i++)
            {
                var item = e.NewItems[i];
                // Items land at consecutive indices: adding two items at NewStartingIndex 3
                // creates containers at 3 and 4.
                int index = i + baseIndex;
                var container = _create((Item)item, index);
                Insert((Item)item, container, index);
            }
            if (_end != null) _end();
        }

        void Remove(NotifyCollectionChangedEventArgs e)
        {
            int baseIndex = e.OldStartingIndex;
            int count = e.OldItems.Count;
            if (_begin != null) _begin();
            for (int i = 0; i < count; i++)
            {
                // Later containers shift down after each removal, so removing three items from
                // index 2 calls RemoveAt(2) three times.
                RemoveAt(baseIndex);
            }
            if (_end != null) _end();
        }

        void Insert(Item item, ItemContainer container, int index)
        {
            // The update runs with a default old item before the container enters the holder, so
            // the container gets its data first.
            _update(default(Item), item, index, null, container);
            _itemsHolder.Insert(container, index);
            var disposer = SubscribePropertyChanged(item, index, container);
            // Inserting at the same index keeps the disposer list aligned with the holder.
            _disposers.Insert(index, disposer);
        }

        private Action SubscribePropertyChanged(Item item, int index, ItemContainer container)
        {
            Action result = null;
            var publisher = item as INotifyPropertyChanged;
            if (publisher != null)
            {
                // The handler keeps the index and container given at subscription time and reports
                // the changed property name.
                PropertyChangedEventHandler handler = (sender, arg) =>
                {
                    var _item = (Item)sender;
                    _update(_item, _item, index, arg.PropertyName, container);
                };
                publisher.PropertyChanged += handler;
                // The returned action detaches this handler; null means nothing to undo.
                result = () => publisher.PropertyChanged -= handler;
            }
            return result;
        }

        void RemoveAt(int index)
        {
            var container = _itemsHolder[index];
            var disposable = container as IDisposable;
            // Disposable containers are disposed before the holder removes them; the item's
            // handler is then detached and its disposer dropped at the same index.
            if (disposable != null) disposable.Dispose();
            _itemsHolder.RemoveAt(index);

            var disposer = _disposers[index];
            if(disposer != null) disposer();
            _disposers.RemoveAt(index);
        }

        void Replace(NotifyCollectionChangedEventArgs e)
        {
            int baseIndex = e.NewStartingIndex;
            int count = e.NewItems.Count;
            if (_begin != null) _begin();
            for (int i = 0; i < count; i++)
            {
                int index = baseIndex + i;
                // The existing container is reused; only its data is updated with the old and new
                // items.
                var container = _itemsHolder[index];
                var oldItem = e.OldItems[i];
                var newItem = e.NewItems[i];
                _update((Item)oldItem, (Item)newItem, index, null, container);
                
                // An equal item keeps its subscription; otherwise the old handler is detached and
                // the new item is subscribed in its slot.
                if (!Equals(oldItem, newItem))
                {
                    var disposer = _disposers[index];
                    if (disposer != null) disposer();
                    disposer = SubscribePropertyChanged((Item) newItem, index, container);
                    _disposers[index] = disposer;
                }
            }
            if (_end != null) _end();
        }

        public void Dispose()
        {
            // Handlers are detached first, then the collection subscription, and a disposable
            // holder is disposed last.
            foreach (var disposer in _disposers)
                if (disposer != null) disposer();

            var notifying = _items as INotifyCollectionChanged;
            if (notifying != null)
                notifying.CollectionChanged -= CollectionChanged;
            var disposable = _itemsHolder as IDisposable;
            if (disposable != null) disposable.Dispose();
        }
    }
}
