/*
 * Factory delegate building a container from an item and its index, and an indexable, enumerable
 * holder of such containers.
 */
using System.Collections;
using System.Collections.Generic;

namespace UIData
{
    public delegate ItemContainer CreateFunc<Item, ItemContainer>(Item item, int index);

    public interface IItemsHolder<ItemContainer> : IEnumerable<ItemContainer>
    {
        void Insert(ItemContainer itemContainer, int index);

        void RemoveAt(int index);

        ItemContainer this[int index] { get; }

        int Count { get; }
    }
}
