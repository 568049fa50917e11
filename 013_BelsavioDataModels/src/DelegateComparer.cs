using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// A comparer that compares through the given function.
    /// </summary>
    public class DelegateComparer<T> : IComparer<T>
    {
        readonly Func<T, T, int> _compare;

        public DelegateComparer(Func<T, T, int> compare)
        {
            _compare = compare;
        }

        public int Compare(T x, T y) => _compare(x, y);
    }
}
