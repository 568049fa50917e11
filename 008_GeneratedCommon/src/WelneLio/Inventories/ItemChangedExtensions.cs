/*
 * Turns an inventory's change stream into filtered observables of items, and into subscriptions
 * that keep an ObservableCollection matching the inventory. Each Bind fills the collection from
 * Items first and then applies each change event: Add appends, Update replaces the old item's slot
 * or appends when that slot is not found, Remove deletes, and any other action refills from
 * scratch. Disposing the returned subscription stops the updates but leaves the collection as it
 * is.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;

namespace WelneLio.Inventories
{
    public static class ItemChangedExtensions
    {
        /// <summary>
        /// Only Add events pass; updates of existing items are not included.
        /// </summary>
        public static IObservable<T> ItemAdded<T>(this INotifyItemChanged<T> source) =>
            source.Changed.Where(x => x.Action == InventoryItemChangedAction.Add).Select(x => x.Item);

        /// <summary>
        /// Items added or updated, as they now are.
        /// </summary>
        public static IObservable<T> ItemUpdated<T>(this INotifyItemChanged<T> source) =>
            source.Changed.Where(x => x.Action == InventoryItemChangedAction.Add || x.Action == InventoryItemChangedAction.Update).Select(x => x.Item);

        /// <summary>
        /// Gives the item carried by each Remove event.
        /// </summary>
        public static IObservable<T> ItemRemoved<T>(this INotifyItemChanged<T> source) =>
            source.Changed.Where(x => x.Action == InventoryItemChangedAction.Remove).Select(x => x.Item);

        /// <summary>
        /// Keeps the collection holding the inventory's items until disposed.
        /// </summary>
        public static IDisposable Bind<T>(this INotifyItemChangedInventory<T> source, ObservableCollection<T> collection)
        {
            Action reset = () =>
            {
                collection.Clear();
                foreach (var item in source.Items) collection.Add(item);
            };
            // The collection is filled before subscribing, so it starts with the current items and
            // the events only adjust it from there.
            reset();
            return source.Changed.Subscribe(x =>
            {
                switch (x.Action)
                {
                    case InventoryItemChangedAction.Add: collection.Add(x.Item); break;
                    case InventoryItemChangedAction.Update:
                        // The old item is found with IndexOf, which uses the item type's Equals.
                        // For example, OldItems [a] on [a, b] with new item x gives [x, b]. A null
                        // OldItems, or an old item that is not found, appends x instead.
                        var index = x.OldItems == null ? -1 : collection.IndexOf(x.OldItems.FirstOrDefault());
                        if (index < 0) collection.Add(x.Item); else collection[index] = x.Item;
                        break;
                    // An item that is not present changes nothing, because Remove just returns
                    // false.
                    case InventoryItemChangedAction.Remove: collection.Remove(x.Item); break;
                    default: reset(); break;
                }
            });
        }

        /// <summary>
        /// Keeps the collection holding what select makes of the inventory's items, in their order,
        /// until disposed.
        /// </summary>
        public static IDisposable Bind<TSource, TTarget>(this INotifyItemChangedInventory<TSource> source, ObservableCollection<TTarget> collection, Func<TSource, TTarget> select)
        {
            // Holds the source item behind each target at the same index, so sources[i] made
            // collection[i]. Update and Remove search this list because a target cannot be matched
            // back to its source. The alignment holds only while nothing else edits the
            // collection.
            var sources = new System.Collections.Generic.List<TSource>();
            Action reset = () =>
            {
                collection.Clear();
                sources.Clear();
                foreach (var item in source.Items) { sources.Add(item); collection.Add(select(item)); }
            };
            reset();
            return source.Changed.Subscribe(x =>
            {
                switch (x.Action)
                {
                    case InventoryItemChangedAction.Add: sources.Add(x.Item); collection.Add(select(x.Item)); break;
                    case InventoryItemChangedAction.Update:
                        // When found, both lists are replaced at the same index, and select runs
                        // again for the new item.
                        var index = x.OldItems == null ? -1 : sources.IndexOf(x.OldItems.FirstOrDefault());
                        if (index < 0) { sources.Add(x.Item); collection.Add(select(x.Item)); }
                        else { sources[index] = x.Item; collection[index] = select(x.Item); }
                        break;
                    case InventoryItemChangedAction.Remove:
                        var removed = sources.IndexOf(x.Item);
                        // Removing at the same index from both lists keeps them aligned; an
                        // unknown item leaves both untouched.
                        if (removed >= 0) { sources.RemoveAt(removed); collection.RemoveAt(removed); }
                        break;
                    default: reset(); break;
                }
            });
        }

        /// <summary>
        /// Keeps the collection holding what select makes of the inventory's items, the target of an item
        /// found by the key both give, until disposed.
        /// </summary>
        public static IDisposable Bind<TSource, TTarget, TKey>(this INotifyItemChangedInventory<TSource> source, ObservableCollection<TTarget> collection, Func<TSource, TTarget> select, Func<TSource, TKey> sourceKey, Func<TTarget, TKey> targetKey)
        {
            // A linear search over the targets that compares keys with static Equals, so two null
            // keys match and boxed values compare by value. Each Update or Remove costs one pass
            // over the collection.
            Func<TSource, int> indexOf = item =>
            {
                var key = sourceKey(item);
                for (var i = 0; i < collection.Count; i++) if (Equals(targetKey(collection[i]), key)) return i;
                return -1;
            };
            Action reset = () =>
            {
                collection.Clear();
                foreach (var item in source.Items) collection.Add(select(item));
            };
            reset();
            return source.Changed.Subscribe(x =>
            {
                switch (x.Action)
                {
                    case InventoryItemChangedAction.Add: collection.Add(select(x.Item)); break;
                    case InventoryItemChangedAction.Update:
                        // The lookup uses the old item's key, so an update that changes the key
                        // still replaces the right target.
                        var index = x.OldItems == null ? -1 : indexOf(x.OldItems.FirstOrDefault());
                        if (index < 0) collection.Add(select(x.Item)); else collection[index] = select(x.Item);
                        break;
                    case InventoryItemChangedAction.Remove:
                        var removed = indexOf(x.Item);
                        // Only the first target with a matching key is removed, even when several
                        // targets share that key.
                        if (removed >= 0) collection.RemoveAt(removed);
                        break;
                    default: reset(); break;
                }
            });
        }
    }
}
