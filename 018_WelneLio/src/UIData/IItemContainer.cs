/*
 * Callback and container contracts for reporting that an item at an index changed, with old and
 * new values and the changed property's name.
 */
namespace UIData
{
    public delegate void UpdateAction<Item, ItemContainer>(Item oldItem, Item newItem, int index, string propertyName, ItemContainer container);

    public interface IItemContainer
    {
        void InvalidateData(object oldItem, object newItem, int index, string propertyName);
    }

    public interface IItemContainer<Item> : IItemContainer
    {
        void InvalidateData(Item oldItem, Item newItem, int index, string propertyName);
    }
}
