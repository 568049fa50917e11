using System;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio.Randoms
{
    /// <summary>
    /// Extension helpers that draw items from collections with a RandomBase generator.
    /// </summary>
    public static class RandomExtensions
    {
        /// <summary>
        /// Chooses an item randomly from the specified collection.
        /// </summary>
        /// <typeparam name="T">The collection element type.</typeparam>
        /// <param name="random">The random number generator.</param>
        /// <param name="items">The items.</param>
        /// <returns>The chosen item.</returns>
        public static T Choose<T>(this RandomBase random, IEnumerable<T> items)
        {
            // A null and an empty sequence both throw ArgumentException. Any() enumerates the
            // sequence once before it is read again below.
            if (items == null || items.Any() == false)
            {
                throw new ArgumentException("items can not be empty");
            }

            // A sequence that is already an IList is indexed directly. Any other sequence is
            // copied to an array first.
            var collection = items as IList<T> ?? items.ToArray();
            var index = random.Next(0, collection.Count);
            return collection[index];
        }

        /// <summary>
        /// Chooses set of items randomly from the specified collection.
        /// </summary>
        /// <typeparam name="T">The collection element type.</typeparam>
        /// <param name="random">The random number generator.</param>
        /// <param name="items">The items.</param>
        /// <param name="count">The count of the chosen items.</param>
        /// <param name="allowsDuplicates">
        /// If true, the collection returned allows existence  of the same element.
        /// Otherwise the collection can not contain the same elements.
        /// </param>
        /// <returns>The chosen items.</returns>
        public static IEnumerable<T> Choose<T>(this RandomBase random, IEnumerable<T> items, int count, bool allowsDuplicates = true)
        {
            // This is an iterator, so the checks below only run when enumeration starts, not when
            // the method is called.
            if (items == null || items.Any() == false)
            {
                throw new ArgumentException("items can not be empty");
            }

            if (allowsDuplicates)
            {
                var collection = items as IList<T> ?? items.ToArray();
                // A count of zero or less yields nothing. With duplicates allowed, count may
                // exceed the number of items.
                for (int i = 0; i < count; ++i)
                {
                    var index = random.Next(0, collection.Count);
                    yield return collection[index];
                }
            }
            else
            {
                var array = items.ToArray();
                // When count covers every item, all items are yielded in their original order
                // without shuffling. For example, 3 items with count 5 yields just those 3.
                if (array.Length <= count)
                {
                    for (int i = 0; i < array.Length; ++i)
                    {
                        yield return array[i];
                    }
                }
                else
                {
                    // ToArray always produces a new array, so the shuffle never reorders the
                    // caller's collection.
                    Shuffle(random, array);
                    for (int i = 0; i < count; ++i)
                    {
                        yield return array[i];
                    }
                }
            }
        }

        /// <summary>
        /// Shuffles the specified collection.
        /// </summary>
        /// <typeparam name="T">The collection element type.</typeparam>
        /// <param name="random">The random number generator.</param>
        /// <param name="items">The collection to be shuffled.</param>
        public static void Shuffle<T>(this RandomBase random, T[] items)
        {
            if (items == null)
            {
                throw new ArgumentException("items can not be null");
            }

            // Walks from the last slot down to index 1 and swaps each slot with one drawn from
            // Next(i + 1), in the Fisher–Yates pattern. Arrays of length 0 or 1 are left
            // unchanged.
            for (int i = items.Length - 1; i > 0; --i)
            {
                var next = random.Next(i + 1);
                var t = items[i];
                items[i] = items[next];
                items[next] = t;
            }
        }
    }
}
