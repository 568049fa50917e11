/*
 * Adapts a comparison function to IComparer<T>, so a lambda can order sorts and sorted
 * collections; Compare returns the function's result unchanged.
 */
using System;
using System.Collections.Generic;

namespace WelneLio
{
    /// <summary>
    /// Compares with the given function.
    /// </summary>
    public class DelegateComparer<T> : IComparer<T>
    {
        private readonly Func<T, T, int> _compare;

        public DelegateComparer(Func<T, T, int> compare) => _compare = compare;

        public int Compare(T x, T y) => _compare(x, y);
    }
}
