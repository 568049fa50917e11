using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using GeneratedCommon.Common;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Items by their identity; every change is published on Changed after it is made. A
    /// synchronized inventory locks around each change and read. A volatile one keeps nothing and
    /// only publishes the changes.
    /// </summary>
    public class DictionaryInventory<T> : INotifyItemChangedInventory<T>, IChangeable<T> where T : IIdentifiable
    {
        readonly Dictionary<Identity, T> _items = new Dictionary<Identity, T>();
        readonly Subject<IInventoryItemChangedArg<T>> _changed = new Subject<IInventoryItemChangedArg<T>>();
        readonly object _gate;
        readonly bool _volatile;
        readonly Dictionary<int, IComparer<T>> _comparers = new Dictionary<int, IComparer<T>>();
        IEqualityComparer<T> _updateChecker;

        public DictionaryInventory(bool synchronized) : this(synchronized, false)
        {
        }

        protected DictionaryInventory(bool synchronized, bool isVolatile)
        {
            _gate = synchronized ? new object() : null;
            _volatile = isVolatile;
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _changed;

        public int Count { get { lock (_gate ?? _items) { return _items.Count; } } }

        public IEnumerable<T> Items { get { lock (_gate ?? _items) { return _items.Values.ToArray(); } } }

        public T GetItem(Identity id)
        {
            T item;
            lock (_gate ?? _items) { return _items.TryGetValue(id, out item) ? item : default(T); }
        }

        /// <summary>
        /// Adding an identity already held replaces the item and is published as an Update.
        /// </summary>
        public ActionDisposable Add(T item, bool delayNotification = false)
        {
            T old;
            bool exists;
            lock (_gate ?? _items)
            {
                exists = _items.TryGetValue(item.Id, out old);
                if (!_volatile) { _items[item.Id] = item; }
            }
            if (exists && _updateChecker != null && _updateChecker.Equals(old, item)) { return default(ActionDisposable); }
            return Publish(exists ? InventoryItemChangedAction.Update : InventoryItemChangedAction.Add, item.Id, item, exists ? new[] { old } : null, delayNotification);
        }

        public ActionDisposable Update(T item, bool delayNotification = false) => Add(item, delayNotification);

        public ActionDisposable Remove(T item, bool delayNotification = false) => Remove(item.Id, delayNotification);

        /// <summary>
        /// Removing an identity not held publishes nothing, unless the inventory is volatile.
        /// </summary>
        public ActionDisposable Remove(Identity id, bool delayNotification = false)
        {
            T old;
            lock (_gate ?? _items)
            {
                if (!_items.TryGetValue(id, out old) && !_volatile) { return default(ActionDisposable); }
                _items.Remove(id);
            }
            return Publish(InventoryItemChangedAction.Remove, id, old, new[] { old }, delayNotification);
        }

        public ActionDisposable Reset(T item, bool delayNotification = false) => Reset(new[] { item }, delayNotification);

        /// <summary>
        /// Replaces the whole content; null empties it.
        /// </summary>
        public ActionDisposable Reset(IEnumerable<T> items, bool delayNotification = false)
        {
            T[] old, all;
            lock (_gate ?? _items)
            {
                old = _items.Values.ToArray();
                _items.Clear();
                all = (items ?? Enumerable.Empty<T>()).ToArray();
                if (!_volatile) { foreach (var x in all) { _items[x.Id] = x; } }
            }
            return Changeable.Notify(_changed, new InventoryItemChangedArg<T> { Action = InventoryItemChangedAction.Reset, OldItems = old, NewItems = all, AllItems = all }, delayNotification);
        }

        /// <summary>
        /// Registers the order that GetItems(sort) gives; a key registered again is replaced.
        /// </summary>
        public void AddComparable(int sort, IComparer<T> comparer) => _comparers[sort] = comparer;
        public void AddComparable(int sort, Comparison<T> comparison) => AddComparable(sort, Comparer<T>.Create(comparison));

        public IEnumerable<T> GetItems(int sort)
        {
            IComparer<T> comparer;
            return _comparers.TryGetValue(sort, out comparer) ? Items.OrderBy(x => x, comparer) : Items;
        }

        /// <summary>
        /// An update with an item that the checker finds equal to the held one publishes nothing.
        /// </summary>
        public void SetUpdateChecker(IEqualityComparer<T> checker) => _updateChecker = checker;

        public void Clear() => Reset((IEnumerable<T>)null);

        public ActionDisposable[] Change(object difference, bool delayNotification = false) => Changeable.Change(this, difference, delayNotification);

        ActionDisposable Publish(InventoryItemChangedAction action, Identity id, T item, T[] old, bool delay)
        {
            return Changeable.Notify(_changed, new InventoryItemChangedArg<T> { Action = action, Id = id, Item = item, NewItems = action == InventoryItemChangedAction.Remove ? null : new[] { item }, OldItems = old }, delay);
        }

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Publishes the changes made to it without keeping the items.
    /// </summary>
    public class VolatileInventory<T> : DictionaryInventory<T> where T : IIdentifiable
    {
        public VolatileInventory(bool synchronized) : base(synchronized, true)
        {
        }
    }
}
