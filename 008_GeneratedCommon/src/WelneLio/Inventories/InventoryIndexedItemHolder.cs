using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Steps through a row of item holders; Item is the current one's item. Moving past either end
    /// does nothing, and the item beyond an end is the default.
    /// </summary>
    public class InventoryIndexedItemHolder<T> : INotifyItemChangedItem<T>, IDisposable
    {
        readonly InventoryItemHolder<T>[] _holders;
        readonly Subject<IInventoryItemChangedArg<T>> _changed = new Subject<IInventoryItemChangedArg<T>>();
        readonly CompositeDisposable _subscription = new CompositeDisposable();
        int _index;

        /// <summary>
        /// Starts at the item whose identity is startId, or at the first one.
        /// </summary>
        public InventoryIndexedItemHolder(IEnumerable<InventoryItemHolder<T>> holders, Identity startId)
        {
            _holders = holders.ToArray();
            _index = Math.Max(0, Array.FindIndex(_holders, x => x.Item is IIdentifiable i && i.Id.Equals(startId)));
            foreach (var h in _holders)
                _subscription.Add(h.Changed.Where(_ => h == _holders[_index]).Subscribe(_changed));
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _changed;
        public T Item => ItemAt(_index);
        public T NextItem => ItemAt(_index + 1);
        public T PreviousItem => ItemAt(_index - 1);

        public void MoveNext() => MoveTo(_index + 1);
        public void MovePrevious() => MoveTo(_index - 1);

        T ItemAt(int index) => index >= 0 && index < _holders.Length ? _holders[index].Item : default(T);

        void MoveTo(int index)
        {
            if (index < 0 || index >= _holders.Length) return;
            var old = Item;
            _index = index;
            _changed.OnNext(InventoryItemChangedArg.Update(Item, old));
        }

        public void Dispose()
        {
            _subscription.Dispose();
            foreach (var h in _holders) h.Dispose();
        }
        /// <summary>
        /// The position of the current item; setting it moves there as MoveNext does.
        /// </summary>
        public int Index
        {
            get => _index;
            set => MoveTo(value);
        }
    }

    public static class InventoryIndexedItemHolder
    {
        /// <summary>
        /// The items of ids in that order, starting at startId (at the first without one).
        /// </summary>
        public static InventoryIndexedItemHolder<T> GetArrayHolder<T>(this INotifyItemChangedInventory<T> inventory, int[] ids, int? startId = null)
            => new InventoryIndexedItemHolder<T>(inventory.GetItemHolders(ids), startId.ToIdentity());
    }
}
