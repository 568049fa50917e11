/*
 * Random helpers for mock data: a position inside an inclusive grid range, a biased coin flip, and
 * picking an item uniformly or by relative weights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Mock {
    static class RandomExtensions {
        public static PositionIndex GetPosition(this IntRange range, Random r) {
            // The +1 makes X2 and Y2 reachable, because Random.Next excludes its upper bound.
            var x = r.Next(range.X1, range.X2 + 1);
            var y = r.Next(range.Y1, range.Y2 + 1);
            return new PositionIndex(x, y);
        }

        public static bool Bool(this Random r, double probabilityToTrue = 0.5) {
            return r.NextDouble() < probabilityToTrue;
        }

        public static T Choose<T>(this Random r, IEnumerable<ProbabilityItem<T>> probabilityTable) {
            // Weights are relative and need not sum to 1. With weights 1 and 3, n falls in [0,4):
            // n below 1 picks the first item (25%), anything else picks the second. The table is
            // enumerated up to three times, so it should be a reusable collection. An empty table
            // throws at Last.
            var s = probabilityTable.Sum(i => i.Probability);
            var n = r.NextDouble() * s;
            foreach(var i in probabilityTable) {
                n -= i.Probability;
                if(n < 0) return i.Item;
            }
            return probabilityTable.Last().Item;
        }

        public static T Choose<T>(this Random r, IEnumerable<T> items) {
            return r.Choose(items.ToArray());
        }

        public static T Choose<T>(this Random r, T[] items) {
            int n = items.Length;
            // An empty array returns default(T) instead of throwing.
            if (n == 0) return default(T);
            int i = r.Next(0, n);
            return items[i];
        }
    }

    static class Probability {
        public static ProbabilityItem<T> Item<T>(double probability, T item) {
            return new ProbabilityItem<T>(probability, item);
        }
    }

    class ProbabilityItem<T> {
        public double Probability {get; }
        public T Item {get; }

        public ProbabilityItem(double probability, T item) {
            Probability = probability;
            Item = item;
        }
    }
}
