using System;

namespace WelneLio.Inventories
{
    /// <summary>
    /// An item computed by read, computed again on each change signalled.
    /// </summary>
    public class SimpleItemHolder<T> : InventoryItemHolder<T>
    {
        public SimpleItemHolder(Func<T> read, IObservable<object> changes) : base(changes, read)
        {
        }
    }

    public static class ItemHolderExtensions
    {
        /// <summary>
        /// The selected value of the held item, selected once per change of the item.
        /// </summary>
        public static InventoryItemHolder<TResult> CachedSelect<T, TResult>(this INotifyItemChangedItem<T> source, Func<T, TResult> selector)
        {
            return source.Select(selector);
        }
    }
}
