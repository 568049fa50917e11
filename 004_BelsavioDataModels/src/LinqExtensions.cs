/*
 * Adds ToArray extension overloads for sequences of int?, SoldierType, ResourceType and
 * PositionIndex. Each overload makes two passes: it sizes an array with Count() and then fills it
 * in a second foreach over the same sequence.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class LinqExtensions
    {
        public static int?[] ToArray(this IEnumerable<int?> items)
        {
            // The source is enumerated twice. If it yields more items on the second pass, the
            // write overruns and throws IndexOutOfRangeException. If it yields fewer, the tail
            // keeps default entries (null here). An empty sequence gives an empty array.
            var array = new int?[items.Count()];
            var i = 0;
            foreach (var item in items)
            {
                array[i] = item;
                i++;
            }
            return array;
        }

        public static SoldierType[] ToArray(this IEnumerable<SoldierType> items)
        {
            // Uses the same two-pass count-then-fill copy as the int? overload, with the same
            // behaviour for sequences that change between passes.
            var array = new SoldierType[items.Count()];
            var i = 0;
            foreach (var item in items)
            {
                array[i] = item;
                i++;
            }
            return array;
        }

        public static ResourceType[] ToArray(this IEnumerable<ResourceType> items)
        {
            var array = new ResourceType[items.Count()];
            var i = 0;
            foreach (var item in items)
            {
                array[i] = item;
                i++;
            }
            return array;
        }

        public static PositionIndex[] ToArray(this IEnumerable<PositionIndex> items)
        {
            var array = new PositionIndex[items.Count()];
            var i = 0;
            foreach (var item in items)
            {
                array[i] = item;
                i++;
            }
            return array;
        }
    }
}
