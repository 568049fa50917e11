/*
 * Packs a remaining time and a progress value into one ProgressTimer and converts several timed
 * objects into it. The Job, WarEvent and WorldAbility conversions always produce a timer. The
 * others return null when the remaining time is absent or not positive.
 */
using System;

namespace Belsavio.DataModels
{
    public class ProgressTimer
    {
        public TimeSpan RemainderTime { get; private set; }
        public float Progress { get; private set; }

        public ProgressTimer(TimeSpan remainderTime, float progress)
        {
            this.RemainderTime = remainderTime;
            this.Progress = progress;
        }
    }

    public static class ProgressTimerExtensions
    {
        public static ProgressTimer ToProgressTimer(this CrystalCastleActual actual)
        {
            // A null RemainderTime yields null, and Progress is read only when a time is present.
            return actual.RemainderTime.HasValue ? new ProgressTimer(actual.RemainderTime.Value, actual.Progress) : null;
        }

        public static ProgressTimer ToProgressTimer(this Job job)
        {
            return new ProgressTimer(job.RemainderTime, job.Progress);
        }

        public static ProgressTimer ToProgressTimer(this WarEvent warEvent)
        {
            return new ProgressTimer(warEvent.RemainderTime, warEvent.Progress);
        }

        public static ProgressTimer ToProgressTimer(this WorldAbility worldAbility)
        {
            return new ProgressTimer(worldAbility.RemainderTime, worldAbility.Progress);
        }

        public static ProgressTimer ToProgressTimer(this IFieldDetailTrace trace)
        {
            // Ticks > 0 rejects both zero and negative spans, so an expired trace gives null
            // rather than a zero timer.
            return trace.RemainderTime.Ticks > 0 ? new ProgressTimer(trace.RemainderTime, trace.Progress) : null;
        }

        public static ProgressTimer ToProgressTimer(this FieldDetailNpcEmpire npcEmpire)
        {
            // BarrierRemainderRate is used as the progress, and null is returned once the barrier
            // time is zero or less.
            return npcEmpire.BarrierRemainderTime.Ticks > 0 ? new ProgressTimer(npcEmpire.BarrierRemainderTime, npcEmpire.BarrierRemainderRate) : null;
        }
    }
}
