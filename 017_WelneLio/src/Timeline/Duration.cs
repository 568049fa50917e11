/*
 * Holds a timeline's length as a TimeSpan, given directly or as whole milliseconds.
 */
using System;

namespace WelneLio.Timeline
{
    /// <summary>
    /// How long a timeline runs.
    /// </summary>
    public struct Duration
    {
        public Duration(TimeSpan timeSpan)
        {
            TimeSpan = timeSpan;
        }

        /// <summary>
        /// For example, 1500 gives a span of 1.5 seconds.
        /// </summary>
        public Duration(int milliseconds) : this(TimeSpan.FromMilliseconds(milliseconds)) { }

        public TimeSpan TimeSpan { get; }
    }
}
