using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Common;

namespace WelneLio.Inventories
{
    /// <summary>
    /// Changes a held item or an inventory. With delayNotification the change is made at once and
    /// published when the returned disposable is disposed; without, it is published at once and
    /// the disposable is empty.
    /// </summary>
    public interface IChangeable<T>
    {
        ActionDisposable Add(T item, bool delayNotification = false);
        ActionDisposable Update(T item, bool delayNotification = false);
        ActionDisposable Remove(T item, bool delayNotification = false);
        ActionDisposable Remove(Identity id, bool delayNotification = false);
        ActionDisposable Reset(T item, bool delayNotification = false);
        ActionDisposable Reset(IEnumerable<T> items, bool delayNotification = false);

        /// <summary>
        /// Applies a difference: a change argument, an item (added or replaced), the whole content,
        /// or a list of these.
        /// </summary>
        ActionDisposable[] Change(object difference, bool delayNotification = false);
    }

    static class Changeable
    {
        public static ActionDisposable[] Change<T>(IChangeable<T> target, object difference, bool delay)
        {
            var arg = difference as IInventoryItemChangedArg<T>;
            if (arg != null) { return new[] { Apply(target, arg, delay) }; }
            if (difference is T) { return new[] { target.Update((T)difference, delay) }; }
            var items = difference as IEnumerable<T>;
            if (items != null) { return new[] { target.Reset(items, delay) }; }
            var list = difference as IEnumerable;
            if (list != null) { return list.Cast<object>().SelectMany(x => Change(target, x, delay)).ToArray(); }
            return new ActionDisposable[0];
        }

        static ActionDisposable Apply<T>(IChangeable<T> target, IInventoryItemChangedArg<T> arg, bool delay)
        {
            switch (arg.Action)
            {
                case InventoryItemChangedAction.Add: return target.Add(arg.Item, delay);
                case InventoryItemChangedAction.Update:
                case InventoryItemChangedAction.Replace: return target.Update(arg.Item, delay);
                case InventoryItemChangedAction.Remove: return arg.Item != null ? target.Remove(arg.Item, delay) : target.Remove(arg.Id, delay);
                default: return target.Reset(arg.AllItems, delay);
            }
        }

        /// <summary>
        /// Publishes now, or when the returned disposable is disposed.
        /// </summary>
        public static ActionDisposable Notify<T>(System.Reactive.Subjects.ISubject<IInventoryItemChangedArg<T>> changed, IInventoryItemChangedArg<T> arg, bool delay)
        {
            if (delay) { return new ActionDisposable(() => changed.OnNext(arg)); }
            changed.OnNext(arg);
            return default(ActionDisposable);
        }
    }
}

namespace WelneLio.Inventories
{
    public static class ActionDisposableExtensions
    {
        /// <summary>
        /// Sends the notifications that a delayed change held back.
        /// </summary>
        public static void Dispose(this ActionDisposable[] disposables)
        {
            foreach (var x in disposables) { x.Dispose(); }
        }
    }
}
