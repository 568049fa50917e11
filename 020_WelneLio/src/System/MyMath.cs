/*
 * Small numeric helpers: clamping, mapping a point in time to a 0-to-1 fraction, and remainder and
 * division that round toward negative infinity.
 */
using System;
using System.Linq;

namespace System
{
    public static class MyMath
    {
        public static int Min(int? x, int y)
        {
            if (!x.HasValue)
                return y;
            else
                return Math.Min(x.Value, y);
        }

        /// <summary>
        /// If min exceeds max, max wins because Math.Min is applied last; Clamp(5, 0, 3) gives 3.
        /// </summary>
        public static int Clamp(this int value, int min, int max) => Math.Min(Math.Max(min, value), max);

        public static long Clamp(this long value, long min, long max) => Math.Min(Math.Max(min, value), max);

        public static float Clamp(this float value, float min, float max) => Math.Min(Math.Max(min, value), max);

        public static double Clamp(this double value, double min, double max) => Math.Min(Math.Max(min, value), max);

        public static float Normalize(this DateTime current, DateTime begin, DateTime end)
        {
            return Normalize(current.Ticks, begin.Ticks, end.Ticks);
        }

        public static float Normalize(this DateTimeOffset current, DateTimeOffset begin, DateTimeOffset end)
        {
            return Normalize(current.UtcTicks, begin.UtcTicks, end.UtcTicks);
        }

        /// <summary>
        /// Fraction of the way from begin to end, held in 0 to 1: begin 100, end 200, current 150
        /// gives 0.5, and an empty or reversed range gives 1.
        /// </summary>
        public static float Normalize(this long current, long begin, long end)
        {
            long length = end - begin;
            if (length <= 0) return 1f;

            long currentLength = current - begin;
            if (currentLength <= 0) return 0f;

            return Math.Min((float)currentLength / length, 1f);
        }

        /// <summary>
        /// For a positive a the result lies in 0 to a - 1: -7 % 3 is -1, so -7 Modulo 3 gives 2.
        /// </summary>
        public static int Modulo(this int x, int a)
        {
            int result = x % a;
            return result >= 0 ? result : result + a;
        }

        /// <summary>
        /// Floor division for a positive divisor: -7 Div 3 computes (-7 - 2) / 3 = -3, where /
        /// alone gives -2.
        /// </summary>
        public static int Div(this int dividend, int divisor) => 
            (dividend >= 0 ? dividend : dividend - (divisor - 1)) / divisor;
    }
}
