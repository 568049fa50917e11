/*
 * Time source that reports its current time as a TimeSpan.
 */
using System;

namespace WelneLio.Timeline
{
    public interface IClock
    {
        TimeSpan CurrentTime { get; }
    }
}
