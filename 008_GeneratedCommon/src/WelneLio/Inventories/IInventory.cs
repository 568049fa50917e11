using System;
using System.Collections.Generic;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Items looked up by identity. GetItem gives default for an identity it does not hold.
    /// </summary>
    public interface IInventory<T> : IEnumerable<T>
    {
        int Count { get; }
        T GetItem(Identity id);
    }

    public enum InventoryItemChangedAction
    {
        Add,
        Update,
        Remove,
        Reset,
    }

    /// <summary>
    /// One change: Item is the added, updated or removed item; OldItems the items it replaced;
    /// AllItems the whole content after a Reset.
    /// </summary>
    public interface IInventoryItemChangedArg<T>
    {
        InventoryItemChangedAction Action { get; }
        Identity Id { get; }
        T Item { get; }
        IEnumerable<T> NewItems { get; }
        IEnumerable<T> OldItems { get; }
        IEnumerable<T> AllItems { get; }
    }

    public interface INotifyItemChanged<T>
    {
        IObservable<IInventoryItemChangedArg<T>> Changed { get; }
    }

    public interface INotifyItemChangedInventory<T> : IInventory<T>, INotifyItemChanged<T>
    {
    }

    public interface INotifyItemChangedItem<T> : INotifyItemChanged<T>
    {
        T Item { get; }
    }

    class InventoryItemChangedArg<T> : IInventoryItemChangedArg<T>
    {
        public InventoryItemChangedAction Action { get; set; }
        public Identity Id { get; set; }
        public T Item { get; set; }
        public IEnumerable<T> NewItems { get; set; }
        public IEnumerable<T> OldItems { get; set; }
        public IEnumerable<T> AllItems { get; set; }
    }
}
