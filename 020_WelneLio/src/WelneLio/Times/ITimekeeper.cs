/*
 * Exposes a start time and an elapsed time, both read-only.
 */
using System;

namespace WelneLio.Times
{
    public interface ITimekeeper
    {
        ElapsedTime Elapsed { get; }
        DateTimeOffset StartTime { get; }
    }
}
