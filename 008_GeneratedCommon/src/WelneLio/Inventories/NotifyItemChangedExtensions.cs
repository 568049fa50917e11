using System;
using System.Linq;
using System.Reactive.Linq;

namespace WelneLio.Inventories
{
    public static class NotifyItemChangedExtensions
    {
        /// <summary>
        /// The items each change brings: the changed item, or all items after a Reset.
        /// </summary>
        public static IObservable<T> ItemChanged<T>(this INotifyItemChanged<T> source)
        {
            return source.Changed.SelectMany(x => x.Action == InventoryItemChangedAction.Reset ? (x.AllItems ?? Enumerable.Empty<T>()) : new[] { x.Item });
        }

        public static IDisposable SubscribeItemChanged<T>(this INotifyItemChanged<T> source, Action<T> onChanged)
        {
            return source.ItemChanged().Subscribe(onChanged);
        }
    }
}
