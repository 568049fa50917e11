/*
 * Linearly interpolates between two instants by their UTC ticks.
 */
using System;
using static System.Math;

namespace WelneLio
{
    /// <summary>
    /// <see cref="DateTimeOffset"/> の拡張メソッド集
    /// </summary>
    public static class DateTimeExtensions
    {
        public static DateTimeOffset Interpolate(this DateTimeOffset origin, DateTimeOffset dest, double progress)
        {
            // Progress 0 or 1 returns that input as is, offset included; anything else gives a UTC
            // result, and values outside 0 to 1 extrapolate.
            if (progress == 0)
                return origin;
            if (progress == 1)
                return dest;

            var originTicks = origin.UtcTicks;
            var destTicks = dest.UtcTicks;
            return new DateTimeOffset((long)((1d - progress) * originTicks + progress * destTicks), TimeSpan.Zero);
        }
    }
}
