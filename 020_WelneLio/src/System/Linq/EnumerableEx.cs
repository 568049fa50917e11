/*
 * Supplies LINQ-style extension helpers: null-tolerant sequence builders, dictionary lookups that
 * fall back to default or insert, max searches that return the element rather than its key, and
 * random choice. The concat helpers build on EmptyIfNull and SingletonOrEmpty, and the Dictionary
 * lookup and the comparer-based Max forward to sibling overloads. The max searches walk the
 * enumerator once and replace the current best only on a strictly greater comparison, so the first
 * element of any tie is kept.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace System.Linq
{
    public static class EnumerableEx
    {
        /// <summary>
        /// A null sequence becomes an empty one, so callers can enumerate the result without a null
        /// check.
        /// </summary>
        [return: NotNullIfNotNull("items")]
        public static IEnumerable<T>? EmptyIfNull<T>(this IEnumerable<T>? items) => items ?? Enumerable.Empty<T>();

        /// <summary>
        /// A null item still yields a one-element sequence that holds null.
        /// </summary>
        public static IEnumerable<T> Singleton<T>(this T item) => new[] { item };

        /// <summary>
        /// Unlike Singleton, a null item gives an empty sequence.
        /// </summary>
        public static IEnumerable<T>? SingletonOrEmpty<T>(this T? item) => item != null ? new[] { item } : Enumerable.Empty<T>();

        /// <summary>
        /// A null item gives a null sequence, not an empty one.
        /// </summary>
        public static IEnumerable<T>? SingletonOrDefault<T>(this T? item) => item != null ? new[] { item} : default;

        /// <summary>
        /// Always allocates a new array one longer than the input, treating null as empty; for
        /// example [1, 2] with 3 gives [1, 2, 3].
        /// </summary>
        public static T[]? ArrayConcat<T>(this T[]? items, T newItem) => items.EmptyIfNull().Concat(new[] { newItem }).ToArray();

        /// <summary>
        /// The values of the items that have one.
        /// </summary>
        public static IEnumerable<T> Values<T>(this IEnumerable<T?> items) where T : struct => items.Where(x => x.HasValue).Select(x => x.Value);

        /// <summary>
        /// Pairs the items of both sequences in order, as far as the shorter one goes.
        /// </summary>
        public static IEnumerable<TResult> ZipEx<T1, T2, TResult>(this IEnumerable<T1> first, IEnumerable<T2> second, Func<T1, T2, TResult> selector) => first.Zip(second, selector);

        /// <summary>
        /// Appends newItem unless it is null, then copies the result into an array, so later
        /// changes to items don't show in it.
        /// </summary>
        [return: NotNullIfNotNull("items")]
        public static IEnumerable<T>? ConcatOrEmpty<T>(this IEnumerable<T>? items, T newItem) => items.EmptyIfNull().Concat(newItem.SingletonOrEmpty()).ToArray();

        /// <summary>
        /// A missing key yields default(TValue) instead of throwing.
        /// </summary>
        public static TValue? GetValueOrDefault<TValue, TKey>(this IDictionary<TKey, TValue> dic, TKey key) =>
            dic.TryGetValue(key, out var x) ? x : default;

        /// <summary>
        /// The same for a Dictionary, which the BCL's IReadOnlyDictionary form also takes.
        /// </summary>
        public static TValue? GetValueOrDefault<TValue, TKey>(this Dictionary<TKey, TValue> dic, TKey key) =>
            ((IDictionary<TKey, TValue>)dic).GetValueOrDefault(key);

        /// <summary>
        /// The factory runs only when the key is missing, and its result is stored before it is
        /// returned; if the factory throws, nothing is added.
        /// </summary>
        public static TValue GetOrAdd<TValue, TKey>(this IDictionary<TKey, TValue> dic, TKey key, Func<TKey, TValue> valueFactory)
        {
            if (dic.TryGetValue(key, out var x))
                return x;
            else
            {
                var newValue = valueFactory(key);
                dic.Add(key, newValue);
                return newValue;
            }
        }

        /// <summary>
        /// Empty input throws; otherwise the first element seeds the search and is replaced only
        /// when compare(next, max) is positive, so among equals the earliest wins. For 3, 7, 7
        /// under integer comparison, the first 7 is returned.
        /// </summary>
        public static TSource MaxBy<TSource>(
            this IEnumerable<TSource> source,
            Func<TSource, TSource, int> compare)
        {
            using (var ie = source.GetEnumerator())
            {
                if (!ie.MoveNext())
                    throw new InvalidOperationException("Source sequence doesn't contain any elements.");

                var max = ie.Current;

                while (ie.MoveNext())
                {
                    var next = ie.Current;
                    if (compare(next, max) > 0)
                        max = next;
                }

                return max;
            }
        }

        /// <summary>
        /// Forwards to the delegate form of MaxBy, so it has the same empty-input and tie rules.
        /// </summary>
        public static TSource Max<TSource>(this IEnumerable<TSource> source, IComparer<TSource> comparer)
            => source.MaxBy((x, y) => comparer.Compare(x, y));

        /// <summary>
        /// keySelector runs once per element and the best key is cached, so each step costs one
        /// selector call and one CompareTo.
        /// </summary>
        public static TSource MaxBy<TSource, TKey>(
            this IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector)
            where TKey : IComparable
        {
            using (var ie = source.GetEnumerator())
            {
                if (!ie.MoveNext())
                    throw new InvalidOperationException("Source sequence doesn't contain any elements.");

                var max = ie.Current;
                var maxKey = keySelector(max);

                while (ie.MoveNext())
                {
                    var next = ie.Current;
                    var nextKey = keySelector(next);
                    if (nextKey.CompareTo(maxKey) > 0)
                    {
                        max = next;
                        maxKey = nextKey;
                    }
                }

                return max;
            }
        }

        /// <summary>
        /// Same search as the key-based MaxBy, but an empty sequence returns default instead of
        /// throwing.
        /// </summary>
        public static TSource? MaxOrDefaultBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
            where TKey : IComparable
        {
            using (var ie = source.GetEnumerator())
            {
                if (!ie.MoveNext())
                    return default;

                var max = ie.Current;
                var maxKey = keySelector(max);

                while (ie.MoveNext())
                {
                    var next = ie.Current;
                    var nextKey = keySelector(next);
                    if (nextKey.CompareTo(maxKey) > 0)
                    {
                        max = next;
                        maxKey = nextKey;
                    }
                }

                return max;
            }
        }

        /// <summary>
        /// One item drawn at random; an empty sequence throws.
        /// </summary>
        public static T Choose<T>(this IEnumerable<T> items, Random random)
        {
            // A list is indexed in place; any other sequence is copied to an array first so its
            // count is known. random.Next(Count) picks an index from 0 to Count - 1.
            var list = items as IList<T> ?? items.ToArray();
            return list[random.Next(list.Count)];
        }
    }
}
