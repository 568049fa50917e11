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
        IEnumerable<T> Items { get; }
        T GetItem(Identity id);
    }

    /// <summary>
    /// The parts name the same actions differently; the names after Replace are other names of
    /// the first four. Replace is told apart from them and no inventory here publishes it.
    /// </summary>
    public enum InventoryItemChangedAction
    {
        Add,
        Update,
        Remove,
        Reset,
        Replace,
        Added = Add,
        Updated = Update,
        Modify = Update,
        Removed = Remove,
        Delete = Remove,
        ReloadAll = Reset,
        Clear = Reset,
        Set = Reset,
        Other = Reset,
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

    public interface INotifyItemChangedInventory<T> : IInventory<T>, INotifyItemChanged<T>, ISortableInventory<T>
    {
    }

    /// <summary>
    /// The items in the order registered under a sort key; in no order for a key not registered.
    /// </summary>
    public interface ISortableInventory<T>
    {
        IEnumerable<T> GetItems(int sort);
    }

    public interface INotifyItemChangedItem<T> : INotifyItemChanged<T>
    {
        T Item { get; }
    }

    public static class InventoryItemChangedArg
    {
        public static IInventoryItemChangedArg<T> Update<T>(T item, T old = default(T))
        {
            return new InventoryItemChangedArg<T> { Action = InventoryItemChangedAction.Update, Item = item, NewItems = new[] { item }, OldItems = new[] { old } };
        }

        public static IInventoryItemChangedArg<T> Reset<T>(IEnumerable<T> items)
        {
            return new InventoryItemChangedArg<T> { Action = InventoryItemChangedAction.Reset, NewItems = items, AllItems = items };
        }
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
