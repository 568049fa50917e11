using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio.Inventories
{
    /// <summary>
    /// How a limited view chooses its items: the preferred ones first, then in the comparer's
    /// order (else the source's), at most MaxCount.
    /// </summary>
    public class LimitOption<T>
    {
        public int MaxCount { get; }
        public IComparer<T> Comparer { get; }
        public Func<T, bool> IsPreferred { get; }

        public LimitOption(int maxCount, IComparer<T> comparer = null, Func<T, bool> isPreferred = null)
        {
            MaxCount = maxCount;
            Comparer = comparer;
            IsPreferred = isPreferred;
        }
    }

    /// <summary>
    /// A view of at most MaxCount items of another inventory, chosen again after each change of
    /// it and on Flush; items entering and leaving the view are published as Add and Remove.
    /// </summary>
    public class LimitedNotifyItemChangedInventory<T> : INotifyItemChangedInventory<T>, IDisposable where T : IIdentifiable
    {
        readonly INotifyItemChangedInventory<T> _source;
        readonly int _maxCount;
        readonly LimitOption<T> _option;
        readonly DictionaryInventory<T> _view = new DictionaryInventory<T>(true);
        readonly IDisposable _subscription;

        public LimitedNotifyItemChangedInventory(INotifyItemChangedInventory<T> source, int maxCount, LimitOption<T> option)
        {
            _source = source;
            _maxCount = maxCount;
            _option = option;
            Flush();
            _subscription = source.Changed.Subscribe(_ => Flush());
        }

        public IObservable<IInventoryItemChangedArg<T>> Changed => _view.Changed;
        public int Count => _view.Count;
        public IEnumerable<T> Items => _view.Items;
        public T GetItem(Identity id) => _view.GetItem(id);
        public IEnumerable<T> GetItems(int sort) => _view.Items;

        /// <summary>
        /// Chooses the items again, for preferences that change with time.
        /// </summary>
        public void Flush()
        {
            lock (_view)
            {
                IEnumerable<T> items = _source.Items.ToArray();
                if (_option?.IsPreferred != null) { items = items.OrderBy(x => _option.IsPreferred(x) ? 0 : 1); }
                if (_option?.Comparer != null) { items = items is IOrderedEnumerable<T> ? ((IOrderedEnumerable<T>)items).ThenBy(x => x, _option.Comparer) : items.OrderBy(x => x, _option.Comparer); }
                var chosen = items.Take(_maxCount).ToArray();
                foreach (var x in _view.Items.Where(x => !chosen.Any(c => c.Id == x.Id)).ToArray()) { _view.Remove(x.Id); }
                foreach (var x in chosen)
                {
                    if (!EqualityComparer<T>.Default.Equals(_view.GetItem(x.Id), x)) { _view.Add(x); }
                }
            }
        }

        public void Dispose() => _subscription.Dispose();

        public IEnumerator<T> GetEnumerator() => _view.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class LimitedInventoryExtensions
    {
        public static LimitedNotifyItemChangedInventory<T> Limit<T>(this INotifyItemChangedInventory<T> inventory, int maxCount, LimitOption<T> option = null) where T : IIdentifiable
        {
            return new LimitedNotifyItemChangedInventory<T>(inventory, maxCount, option);
        }
    }
}
