using System.Collections.Generic;
using System.Linq;

namespace WelneLio
{
    /// <summary>
    /// Pairs each item of a sequence with its position.
    /// </summary>
    public static class IndexedExtensions
    {
        public static IEnumerable<IndexedItem<T>> Indexed<T>(this IEnumerable<T> source) => source.Select((x, i) => new IndexedItem<T>(x, i));
    }

    public struct IndexedItem<T>
    {
        public IndexedItem(T item, int index)
        {
            Item = item;
            Index = index;
        }

        public T Item { get; }
        public int Index { get; }
    }
}
