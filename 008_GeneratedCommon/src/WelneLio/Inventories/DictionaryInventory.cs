using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Items by their identity; every change is published on Changed after it is made. A
    /// synchronized inventory locks around each change and read.
    /// </summary>
    public class DictionaryInventory<T> : INotifyItemChangedInventory<T> where T : IIdentifiable
    {
        readonly Dictionary<Identity, T> _items = new Dictionary<Identity, T>();
        readonly Subject<IInventoryItemChangedArg<T>> _changed = new Subject<IInventoryItemChangedArg<T>>();
        readonly object _gate;

        public DictionaryInventory(bool synchronized)
        {
            _gate = synchronized ? new object() : null;
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _changed;

        public int Count { get { lock (_gate ?? _items) { return _items.Count; } } }

        public T GetItem(Identity id)
        {
            T item;
            lock (_gate ?? _items) { return _items.TryGetValue(id, out item) ? item : default(T); }
        }

        /// <summary>
        /// Adding an identity already held replaces the item and is published as an Update.
        /// </summary>
        public void Add(T item)
        {
            T old;
            bool exists;
            lock (_gate ?? _items)
            {
                exists = _items.TryGetValue(item.Id, out old);
                _items[item.Id] = item;
            }
            Publish(exists ? InventoryItemChangedAction.Update : InventoryItemChangedAction.Add, item.Id, item, exists ? new[] { old } : null);
        }

        public void Update(T item) => Add(item);

        public bool Remove(Identity id)
        {
            T old;
            lock (_gate ?? _items)
            {
                if (!_items.TryGetValue(id, out old)) { return false; }
                _items.Remove(id);
            }
            Publish(InventoryItemChangedAction.Remove, id, old, new[] { old });
            return true;
        }

        /// <summary>
        /// Replaces the whole content; null empties it.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            T[] old, all;
            lock (_gate ?? _items)
            {
                old = _items.Values.ToArray();
                _items.Clear();
                foreach (var x in items ?? Enumerable.Empty<T>()) { _items[x.Id] = x; }
                all = _items.Values.ToArray();
            }
            _changed.OnNext(new InventoryItemChangedArg<T> { Action = InventoryItemChangedAction.Reset, OldItems = old, NewItems = all, AllItems = all });
        }

        void Publish(InventoryItemChangedAction action, Identity id, T item, T[] old)
        {
            _changed.OnNext(new InventoryItemChangedArg<T> { Action = action, Id = id, Item = item, NewItems = action == InventoryItemChangedAction.Remove ? null : new[] { item }, OldItems = old });
        }

        public IEnumerator<T> GetEnumerator()
        {
            T[] items;
            lock (_gate ?? _items) { items = _items.Values.ToArray(); }
            return ((IEnumerable<T>)items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
