using System.Collections.Generic;
using WelneLio.Inventories;

namespace Belsavio.Mock.Event
{
    /// <summary>
    /// Counts two items as equal when their ids are.
    /// </summary>
    class IdComparer<T> : IEqualityComparer<T> where T : IIdentifiable
    {
        public static readonly IdComparer<T> Instance = new IdComparer<T>();

        public bool Equals(T x, T y) => x.Id == y.Id;

        public int GetHashCode(T obj) => obj.Id.GetHashCode();
    }
}
