using System;

namespace GeneratedCommon.Collections
{
    /// <summary>
    /// An array that grows by Extend; items are reached by reference, so structs change in place.
    /// </summary>
    public class ResizableArray<T>
    {
        T[] _items;

        public ResizableArray(int count)
        {
            _items = new T[count];
            Count = count;
        }

        public int Count { get; private set; }

        public ref T this[int index] => ref _items[index];

        /// <summary>
        /// Adds count default items at the end.
        /// </summary>
        public void Extend(int count)
        {
            if (Count + count > _items.Length) Array.Resize(ref _items, Math.Max(Count + count, _items.Length * 2));
            Count += count;
        }

        public ArraySegment<T> Full => new ArraySegment<T>(_items, 0, Count);
    }
}
