using System;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio
{
    public static class ProbabilityTable
    {
        /// <summary>
        /// One of the items, each as likely as the others; an empty sequence throws.
        /// </summary>
        public static T Choose<T>(IEnumerable<T> items, Random random) => items.Choose(random);

        /// <summary>
        /// Scales the probabilities so that they sum to 1.
        /// </summary>
        public static void Normalize<T>(this ProbabilityItem<T>[] items)
        {
            var sum = items.Sum(x => x.Probability);
            foreach (var x in items) x.Probability /= sum;
        }

        /// <summary>
        /// One of the items, drawn in proportion to its probability.
        /// </summary>
        public static T Choose<T>(this IEnumerable<ProbabilityItem<T>> items, Random random)
        {
            var n = random.NextDouble() * items.Sum(x => x.Probability);
            return (items.FirstOrDefault(x => (n -= x.Probability) < 0) ?? items.Last()).Item;
        }
    }
}
