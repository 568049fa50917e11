using System;
using System.Collections.Generic;
using System.Reactive.Subjects;

namespace WelneLio.Inventories
{
    /// <summary>
    /// A single item whose replacements are published on Changed. With distinct, setting an item
    /// equal to the held one publishes nothing.
    /// </summary>
    public class ItemHolder<T> : INotifyItemChangedItem<T>
    {
        readonly Subject<IInventoryItemChangedArg<T>> _changed = new Subject<IInventoryItemChangedArg<T>>();
        readonly bool _distinct;
        T _item;

        public ItemHolder(bool distinct)
        {
            _distinct = distinct;
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _changed;

        public T Item
        {
            get { return _item; }
            set
            {
                var old = _item;
                if (_distinct && EqualityComparer<T>.Default.Equals(old, value)) { return; }
                _item = value;
                _changed.OnNext(new InventoryItemChangedArg<T> { Action = InventoryItemChangedAction.Update, Item = value, NewItems = new[] { value }, OldItems = new[] { old } });
            }
        }
    }
}
