using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using GeneratedCommon.Common;

namespace WelneLio.Inventories
{
    /// <summary>
    /// A single item whose replacements are published on Changed. With distinct, setting an item
    /// equal to the held one publishes nothing. As IChangeable, adding, updating and resetting
    /// replace the item, and removing clears it.
    /// </summary>
    public class ItemHolder<T> : INotifyItemChangedItem<T>, IChangeable<T>
    {
        readonly Subject<IInventoryItemChangedArg<T>> _changed = new Subject<IInventoryItemChangedArg<T>>();
        IEqualityComparer<T> _checker;
        T _item;

        public ItemHolder(bool distinct)
        {
            _checker = distinct ? EqualityComparer<T>.Default : null;
        }

        public ItemHolder(T item, bool distinct) : this(distinct)
        {
            _item = item;
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _changed;

        public T Item
        {
            get { return _item; }
            set { Update(value); }
        }

        public ActionDisposable Update(T item, bool delayNotification = false) => Update(item, InventoryItemChangedAction.Update, delayNotification);

        /// <summary>
        /// Replaces the item, published as the given action; a removal tells of the item that went.
        /// </summary>
        protected ActionDisposable Update(T item, InventoryItemChangedAction action, bool delayNotification)
        {
            var old = _item;
            if (_checker != null && _checker.Equals(old, item)) { return default(ActionDisposable); }
            _item = item;
            return Changeable.Notify(_changed, new InventoryItemChangedArg<T> { Action = action, Item = action == InventoryItemChangedAction.Remove ? old : item, NewItems = new[] { item }, OldItems = new[] { old } }, delayNotification);
        }

        /// <summary>
        /// Replaces the comparer that tells an item equal to the held one.
        /// </summary>
        public void SetUpdateChecker(IEqualityComparer<T> checker) => _checker = checker;

        public ActionDisposable Add(T item, bool delayNotification = false) => Update(item, delayNotification);
        public ActionDisposable Remove(T item, bool delayNotification = false) => Update(default(T), delayNotification);
        public ActionDisposable Remove(Identity id, bool delayNotification = false) => Update(default(T), delayNotification);
        public ActionDisposable Reset(T item, bool delayNotification = false) => Update(item, delayNotification);
        public ActionDisposable Reset(IEnumerable<T> items, bool delayNotification = false) => Update(items == null ? default(T) : items.FirstOrDefault(), delayNotification);
        public ActionDisposable[] Change(object difference, bool delayNotification = false) => Changeable.Change(this, difference, delayNotification);
    }
}
