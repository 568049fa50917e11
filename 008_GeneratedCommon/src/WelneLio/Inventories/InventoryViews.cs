using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Views of inventories keep nothing and read their source on each access; views of items
    /// are holders that follow their sources.
    /// </summary>
    public static class InventoryViewExtensions
    {
        /// <summary>
        /// The items that match; an update that makes an item match or stop matching is published as
        /// an Add or a Remove.
        /// </summary>
        public static INotifyItemChangedInventory<T> Where<T>(this INotifyItemChangedInventory<T> source, Func<T, bool> predicate) =>
            new InventoryView<T, T>(source, predicate, x => x);

        public static INotifyItemChangedInventory<TResult> Select<T, TResult>(this INotifyItemChangedInventory<T> source, Func<T, TResult> selector) =>
            new InventoryView<T, TResult>(source, x => true, selector);

        /// <summary>
        /// The selected value of the held item, selected again on each change.
        /// </summary>
        public static InventoryItemHolder<TResult> Select<T, TResult>(this INotifyItemChangedItem<T> source, Func<T, TResult> selector) =>
            new InventoryItemHolder<TResult>(source.Changed, () => selector(source.Item));

        /// <summary>
        /// The two items combined, combined again when either changes.
        /// </summary>
        public static InventoryItemHolder<T> Merge<T>(this INotifyItemChangedItem<T> first, INotifyItemChangedItem<T> second, Func<T, T, T> selector) =>
            new InventoryItemHolder<T>(first.Changed.Merge(second.Changed), () => selector(first.Item, second.Item));

        /// <summary>
        /// The items as a collection that is reset to the inventory's items on each change.
        /// </summary>
        public static WelneLio.ComponentModel.Inventories.RangeObservableCollection<T> AsObservableCollection<T>(this INotifyItemChangedInventory<T> source)
        {
            var collection = new WelneLio.ComponentModel.Inventories.RangeObservableCollection<T>();
            collection.Reset(source.Items);
            source.Changed.Subscribe(_ => collection.Reset(source.Items));
            return collection;
        }
    }

    class InventoryView<T, TResult> : INotifyItemChangedInventory<TResult>
    {
        readonly INotifyItemChangedInventory<T> _source;
        readonly Func<T, bool> _predicate;
        readonly Func<T, TResult> _selector;

        public InventoryView(INotifyItemChangedInventory<T> source, Func<T, bool> predicate, Func<T, TResult> selector)
        {
            _source = source;
            _predicate = predicate;
            _selector = selector;
        }

        bool Has(T x) => x != null && _predicate(x);
        IEnumerable<TResult> Map(IEnumerable<T> items) => items?.Where(Has).Select(_selector).ToArray();

        public int Count => _source.Items.Count(Has);
        public IEnumerable<TResult> Items => Map(_source.Items);
        public TResult GetItem(Identity id) => Map(new[] { _source.GetItem(id) }).FirstOrDefault();
        public IEnumerable<TResult> GetItems(int sort) => Map(_source.GetItems(sort));

        public IObservable<IInventoryItemChangedArg<TResult>> Changed => _source.Changed.Select(Convert).Where(x => x != null);

        IInventoryItemChangedArg<TResult> Convert(IInventoryItemChangedArg<T> x)
        {
            var action = x.Action;
            if (action == InventoryItemChangedAction.Reset)
            {
                return new InventoryItemChangedArg<TResult> { Action = action, NewItems = Map(x.NewItems), OldItems = Map(x.OldItems), AllItems = Map(x.AllItems) };
            }
            var had = action == InventoryItemChangedAction.Update && x.OldItems != null && x.OldItems.Any(Has);
            var has = Has(x.Item);
            if (action == InventoryItemChangedAction.Remove) action = has || x.Item == null ? action : InventoryItemChangedAction.Replace;
            else if (has && !had) action = InventoryItemChangedAction.Add;
            else if (!has) action = had ? InventoryItemChangedAction.Remove : InventoryItemChangedAction.Replace;
            if (action == InventoryItemChangedAction.Replace) return null;
            var item = action == InventoryItemChangedAction.Remove && !has ? x.OldItems.First(Has) : x.Item;
            return new InventoryItemChangedArg<TResult>
            {
                Action = action,
                Id = x.Id,
                Item = item == null ? default(TResult) : _selector(item),
                NewItems = action == InventoryItemChangedAction.Remove ? null : Map(x.NewItems),
                OldItems = Map(x.OldItems),
            };
        }

        public IEnumerator<TResult> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
