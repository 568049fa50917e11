using System;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Follows one item of an inventory: the item is read again after each change of the
    /// inventory, and a different one is published as an Update; the held item's removal from the
    /// inventory is published as a Remove of it (ItemRemoved).
    /// </summary>
    public class InventoryItemHolder<T> : ItemHolder<T>, IDisposable
    {
        readonly IDisposable _subscription;

        public InventoryItemHolder(IObservable<object> changes, Func<T> read) : base(true)
        {
            Item = read();
            _subscription = changes?.Subscribe(x =>
            {
                var item = read();
                var removed = item == null && Item != null && x is IInventoryItemChangedArg<T> change && change.Action == InventoryItemChangedAction.Remove;
                Update(item, removed ? InventoryItemChangedAction.Remove : InventoryItemChangedAction.Update, false);
            });
        }

        public void Dispose() => _subscription?.Dispose();
    }

    public static class InventoryItemHolder
    {
        public static InventoryItemHolder<T> GetItemHolder<T>(this INotifyItemChangedInventory<T> inventory, Identity id)
        {
            return new InventoryItemHolder<T>(inventory.Changed, () => inventory.GetItem(id));
        }

        /// <summary>
        /// A value read from the source, read again on each change of it.
        /// </summary>
        public static InventoryItemHolder<T> GetItemHolder<TSource, T>(INotifyItemChanged<TSource> source, Func<T> read)
        {
            return new InventoryItemHolder<T>(source.Changed, read);
        }

        /// <summary>
        /// The first item that matches.
        /// </summary>
        public static InventoryItemHolder<T> GetItemHolder<T>(this INotifyItemChangedInventory<T> inventory, Func<T, bool> predicate)
        {
            return GetItemHolder(inventory, predicate, x => x);
        }

        public static InventoryItemHolder<TResult> GetItemHolder<T, TResult>(this INotifyItemChangedInventory<T> inventory, Func<T, bool> predicate, Func<T, TResult> selector)
        {
            return new InventoryItemHolder<TResult>(inventory.Changed, () => inventory.Items.Where(predicate).Select(selector).FirstOrDefault());
        }

        /// <summary>
        /// A holder of each item the inventory holds now.
        /// </summary>
        public static IEnumerable<InventoryItemHolder<T>> GetItemHolders<T>(this INotifyItemChangedInventory<T> inventory) where T : IIdentifiable
        {
            return inventory.Items.Select(x => inventory.GetItemHolder(x.Id)).ToArray();
        }

        public static IEnumerable<InventoryItemHolder<T>> GetItemHolders<T, TId>(this INotifyItemChangedInventory<T> inventory, IEnumerable<TId> ids)
        {
            return ids.Select(x => inventory.GetItemHolder(new Identity((object)x))).ToArray();
        }

        /// <summary>
        /// A holder of one item that never changes.
        /// </summary>
        public static InventoryItemHolder<T> GetItemHolder<T>(T item)
        {
            return new InventoryItemHolder<T>(null, () => item);
        }
    }
}
