/*
 * Counts items by a key derived from each item. The counts are kept in a SortedDictionary ordered
 * by the given comparer and can be enumerated as key and count pairs in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace WelneLio.Diagnostics
{
    public class CountTable<T, TKey> : IEnumerable<KeyValuePair<TKey, long>>
    {
        SortedDictionary<TKey, long> _table;
        Func<T, TKey> _keySelector;
        /// <summary>
        /// When set, this caps the number of distinct keys, and null leaves the table unbounded.
        /// </summary>
        int? _trimThreshold;

        public IEnumerable<TKey> Keys => _table.Keys;
        public IEnumerable<long> Values => _table.Values;

        public System.Collections.Generic.IEnumerator<KeyValuePair<TKey, long>> GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<TKey, long>>)_table).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<TKey, long>>)_table).GetEnumerator();
        }

        public CountTable(Func<T, TKey> keySelector, IComparer<TKey> keyComparer, int? trimThreshold = null)
        {
            _keySelector = keySelector;
            _table = new SortedDictionary<TKey, long>(keyComparer);
            _trimThreshold = trimThreshold;
        }

        public void Add(T value)
        {
            var key = _keySelector(value);
            if (_table.ContainsKey(key))
            {
                _table[key]++;
            }
            else
            {
                _table[key] = 1;
                // KeyAdded fires only for a key seen for the first time, and it fires before any
                // trim. It therefore fires even for a new key that the trim then removes at once.
                if (_keyAdded.HasObservers) _keyAdded.OnNext(null);
                // The trim drops the smallest key by the comparer. For example, with a threshold
                // of 2 and keys 1 and 3, adding 2 leaves keys 2 and 3.
                if (_trimThreshold != null && _table.Count > _trimThreshold)
                    _table.Remove(_table.Keys.First());
            }
        }

        public bool Remove(TKey key) => _table.Remove(key);
        public void Clear() => _table.Clear();

        public IObservable<Null> KeyAdded => _keyAdded;
        System.Reactive.Subjects.Subject<Null> _keyAdded =
            new System.Reactive.Subjects.Subject<Null>();
    }
}
