using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace WelneLio.Inventories
{
    /// <summary>
    /// A live view of another inventory: the items that pass the predicate, converted by the selector.
    /// The source's changes that touch them are published converted; an update that makes an item fail
    /// the predicate is published as its removal.
    /// </summary>
    class SelectedInventory<TSource, T> : INotifyItemChangedInventory<T>
    {
        readonly INotifyItemChangedInventory<TSource> _source;
        readonly Func<TSource, bool> _predicate;
        readonly Func<TSource, T> _selector;

        public SelectedInventory(INotifyItemChangedInventory<TSource> source, Func<TSource, bool> predicate, Func<TSource, T> selector)
        {
            _source = source;
            _predicate = predicate;
            _selector = selector;
        }

        public int Count => Items.Count();
        public IEnumerable<T> Items => Select(_source.Items);
        public IEnumerable<T> GetItems(int sort) => Select(_source.GetItems(sort));

        public T GetItem(Identity id)
        {
            var x = _source.GetItem(id);
            return Passes(x) ? _selector(x) : default(T);
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _source.Changed
            .Where(x => x.Action == InventoryItemChangedAction.Reset || Passes(x.Item) || (x.OldItems?.Any(Passes) ?? false))
            .Select(x => (IInventoryItemChangedArg<T>)new InventoryItemChangedArg<T>
            {
                Action = x.Action == InventoryItemChangedAction.Update && !Passes(x.Item) ? InventoryItemChangedAction.Remove : x.Action,
                Id = x.Id,
                Item = Passes(x.Item) ? _selector(x.Item) : Select(x.OldItems ?? Enumerable.Empty<TSource>()).FirstOrDefault(),
                NewItems = x.NewItems == null ? null : Select(x.NewItems),
                OldItems = x.OldItems == null ? null : Select(x.OldItems),
                AllItems = x.AllItems == null ? null : Select(x.AllItems),
            });

        bool Passes(TSource x) => x != null && _predicate(x);

        IEnumerable<T> Select(IEnumerable<TSource> items) => items.Where(Passes).Select(_selector).ToArray();

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class SelectedInventoryExtensions
    {
        public static INotifyItemChangedInventory<T> Where<T>(this INotifyItemChangedInventory<T> source, Func<T, bool> predicate)
            => new SelectedInventory<T, T>(source, predicate, x => x);

        public static INotifyItemChangedInventory<TResult> Select<T, TResult>(this INotifyItemChangedInventory<T> source, Func<T, TResult> selector)
            => new SelectedInventory<T, TResult>(source, x => true, selector);

        /// <summary>
        /// The held item converted, converted again after each change of it.
        /// </summary>
        public static INotifyItemChangedItem<TResult> Select<T, TResult>(this INotifyItemChangedItem<T> source, Func<T, TResult> selector)
            => new InventoryItemHolder<TResult>(source.Changed, () => selector(source.Item));
    }
}
