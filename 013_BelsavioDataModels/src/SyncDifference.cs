/*
 * Creates SyncDifference<T> entries marked Add, Update or Remove, one at a time or lazily over a
 * sequence. A removal of an identifiable item carries just its integer id when Id.IsInt() holds,
 * and the whole item otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class SyncDifference
    {
        public static SyncDifference<T> Add<T>(T item)
            => new SyncDifference<T>() { Action = SyncAction.Add, Item = item };

        public static SyncDifference<T> Update<T>(T item)
            => new SyncDifference<T>() { Action = SyncAction.Update, Item = item };

        /// <summary>
        /// Select is deferred, so new entries are built on each enumeration.
        /// </summary>
        public static IEnumerable<SyncDifference<T>> Update<T>(IEnumerable<T> items)
            => items.Select(Update);

        public static SyncDifference<T> Remove<T>(T item)
            => new SyncDifference<T>() { Action = SyncAction.Remove, Item = item };

        /// <summary>
        /// An item whose Id passes IsInt() goes to Remove&lt;T&gt;(int), setting only Id.
        /// </summary>
        public static IEnumerable<SyncDifference<T>> Remove<T>(IEnumerable<T> items)
            where T : IIdentifiable
            => items.Select(x => x.Id.IsInt() ? Remove<T>(x.Id.AsInt()) : Remove<T>(x));

        public static SyncDifference<T> Remove<T>(int id)
            => new SyncDifference<T>() { Action = SyncAction.Remove, Id = id };
    }
}
