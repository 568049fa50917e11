using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace WelneLio.ComponentModel.Inventories
{
    /// <summary>
    /// Maps the items of an inventory to ordered targets, reusing the target already made for an item.
    /// </summary>
    public interface ISelector<TSource, TTarget>
    {
        TTarget[] Select(IEnumerable<TSource> sources, IEnumerable<TTarget> existing);
    }

    public static class Selector
    {
        /// <summary>
        /// Sources are ordered by comparer over their order keys; a target whose key compares equal
        /// to a source's is that source's existing target (null when there is none).
        /// </summary>
        public static ISelector<TSource, TTarget> Create<TSource, TTarget, TOrder>(
            Func<TSource, TTarget, TTarget> source,
            Func<TSource, TOrder> sourceToOrderFunc,
            Func<TTarget, TOrder> targetToOrderFunc,
            IComparer<TOrder> comparer)
            => new OrderedSelector<TSource, TTarget, TOrder>(source, sourceToOrderFunc, targetToOrderFunc, comparer);

        class OrderedSelector<TSource, TTarget, TOrder> : ISelector<TSource, TTarget>
        {
            readonly Func<TSource, TTarget, TTarget> _source;
            readonly Func<TSource, TOrder> _sourceToOrder;
            readonly Func<TTarget, TOrder> _targetToOrder;
            readonly IComparer<TOrder> _comparer;

            public OrderedSelector(Func<TSource, TTarget, TTarget> source, Func<TSource, TOrder> sourceToOrder, Func<TTarget, TOrder> targetToOrder, IComparer<TOrder> comparer)
            {
                _source = source;
                _sourceToOrder = sourceToOrder;
                _targetToOrder = targetToOrder;
                _comparer = comparer;
            }

            public TTarget[] Select(IEnumerable<TSource> sources, IEnumerable<TTarget> existing)
            {
                var olds = existing.ToArray();
                return sources.OrderBy(_sourceToOrder, _comparer)
                    .Select(s => _source(s, olds.FirstOrDefault(t => _comparer.Compare(_sourceToOrder(s), _targetToOrder(t)) == 0)))
                    .ToArray();
            }
        }
    }

    public class ObservableBinder<TSource, TTarget>
    {
        readonly ISelector<TSource, TTarget> _selector;
        readonly bool _disposesRemoved;

        internal ObservableBinder(ISelector<TSource, TTarget> selector, bool disposesRemoved)
        {
            _selector = selector;
            _disposesRemoved = disposesRemoved;
        }

        internal void Apply(RangeObservableCollection<TTarget> target, IEnumerable<TSource> sources)
        {
            var olds = target.ToArray();
            var news = _selector.Select(sources, olds);
            target.Reset(news);
            if (!_disposesRemoved) return;
            foreach (var removed in olds.Except(news)) (removed as IDisposable)?.Dispose();
        }
    }

    public static class ObservableBinder
    {
        /// <summary>
        /// A binder that disposes the targets its items no longer have.
        /// </summary>
        public static ObservableBinder<TSource, TTarget> CreateWithDispose<TSource, TTarget>(ISelector<TSource, TTarget> selector)
            => new ObservableBinder<TSource, TTarget>(selector, true);

        /// <summary>
        /// Fills target from the inventory now and again after each of its changes.
        /// </summary>
        public static IDisposable Bind<TSource, TTarget>(this RangeObservableCollection<TTarget> target, INotifyItemChangedInventory<TSource> source, ObservableBinder<TSource, TTarget> binder)
        {
            binder.Apply(target, source.Items);
            return source.Changed.Subscribe(_ => binder.Apply(target, source.Items));
        }
    }
}
