using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace WelneLio.ComponentModel.Inventories
{
    /// <summary>
    /// The items of a source collection that pass a predicate, in source order; refilled with one
    /// Reset whenever the source or the predicate changes.
    /// </summary>
    public class FilteredObservableCollection<T> : RangeObservableCollection<T>
    {
        private readonly ObservableCollection<T> _source;
        private Func<T, bool> _predicate;

        public FilteredObservableCollection(ObservableCollection<T> source, Func<T, bool> predicate)
        {
            _source = source;
            _predicate = predicate;
            _source.CollectionChanged += (s, e) => Refresh();
            Refresh();
        }

        public Func<T, bool> Predicate
        {
            set
            {
                _predicate = value;
                Refresh();
            }
        }

        private void Refresh()
        {
            Reset(_source.Where(_predicate).ToList());
        }
    }
}
