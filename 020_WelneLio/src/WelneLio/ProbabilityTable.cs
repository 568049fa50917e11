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
    }
}
