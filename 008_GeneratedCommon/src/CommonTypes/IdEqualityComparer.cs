/*
 * Compares and hashes Id<T> values by their wrapped int, for use as a dictionary or set comparer.
 */
using System.Collections.Generic;

namespace GeneratedCommon.CommonTypes
{
    public struct IdEqualityComparer<T> : IEqualityComparer<Id<T>>
    {
        public bool Equals(Id<T> x, Id<T> y)
        {
            return x.Value == y.Value;
        }

        public int GetHashCode(Id<T> obj)
        {
            return obj.Value.GetHashCode();
        }
    }
}
