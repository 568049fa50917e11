/*
 * Holds the entries of one kind within one situation as an array of SubList groups sorted by code
 * value, so that lookups can use binary search. Building it merges entries that share a code apart
 * from situation, stamps them with the bucket's situation, groups them by parameter code and sorts
 * the groups. A default instance has a null array, so Get returns 0 and IsNull is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    internal struct SubDictionary
    {
        struct AbilityIndexedValueComparer : IComparer<AbilityIndexedValue>
        {
            public int Compare(AbilityIndexedValue x, AbilityIndexedValue y)
            {
                return x.Index.Value.CompareTo(y.Index.Value);
            }
            public static IComparer<AbilityIndexedValue> Instance = default(AbilityIndexedValueComparer);
        }
        struct SubListComparer : IComparer<SubList>
        {
            public int Compare(SubList x, SubList y)
            {
                return x.Code.Value.CompareTo(y.Code.Value);
            }
            public static IComparer<SubList> Instance = default(SubListComparer);
        }
        private SubList[] _items;
        public SubDictionary(IEnumerable<AbilityIndexedValue> items, AbilitySituationType situationType)
        {
            _items = Sort(items, situationType);
        }
        private static SubList[] Sort(IEnumerable<AbilityIndexedValue> items, AbilitySituationType situationType)
        {
            var array = Aggregate(items, situationType)
                .GroupBy(x => x.Index.ParameterCode)
                .Select(g => new SubList(g.Key, g))
                .ToArray();
            // Get depends on this order, because BinarySearch needs the array sorted with the same
            // comparer it is given.
            Array.Sort(array, SubListComparer.Instance);
            return array;
        }
        /// <summary>
        /// Entries with the same situation-free code collapse into one; for amounts 3 and 5, the
        /// result is 5 when the code's mode is Max and 8 otherwise.
        /// </summary>
        private static IEnumerable<AbilityIndexedValue> Aggregate(IEnumerable<AbilityIndexedValue> items, AbilitySituationType situationType) =>
            items
            .GroupBy(x => x.Index.GetUnsituationTypedCode(), x => x.Value)
            .Select(g => new AbilityIndexedValue(g.Key.With(situationType), g.Key.AggregationMode == AbilityAggregationMode.Max ? g.Max() : g.Sum()));
        public int Get(AbilityCode code, bool sum = false)
        {
            if (_items == null) return 0;
            var subList = new SubList(code);
            var index = Array.BinarySearch(_items, subList, SubListComparer.Instance);
            // A negative index means no group matched this code's value.
            if (index < 0) return 0;
            return _items[index].Get(code.Option, sum);
        }
        public bool IsNull => _items == null;
        /// <summary>
        /// Needs a constructed instance, since the array is read without a null check.
        /// </summary>
        public IEnumerable<AbilityIndexedValue> GetItems(AbilityType type) => _items.SelectMany(x => x.GetItems(type));
    }
}
