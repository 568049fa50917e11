/*
 * Holds how many times a track loops. A count of 0 means endless, and the public constructors
 * accept only counts of 1 or more.
 */
using System;

namespace WelneLio.Audio
{
    public class LoopCount
    {
        public static readonly LoopCount Once = new LoopCount();
        /// <summary>
        /// Built with count 1 so the range check passes, then the private setter sets Count to 0.
        /// </summary>
        public static readonly LoopCount Infinity = new LoopCount() { Count = 0 };

        public int Count { get; private set; }
        public bool IsInfinity { get { return Count == 0; } }

        public LoopCount() : this(1) { }

        public LoopCount(int count)
        {
            Count = count;
            if(count<1)throw new ArgumentOutOfRangeException("count");
        }
    }
}
