/*
 * Converts between integer gains in ten-thousandths and multiplier ratios: gain 2500 gives ratio
 * 1.25, and ratio 1.25 gives gain 2500.
 */
using System;

namespace Belsavio.DataModels
{
    public static class AbilityExtensions
    {
        public static double GainToRatio(this int gain)
        {
            var value = 1d + (gain / 10000d);
            return Math.Round(value, 4);
        }

        public static int RatioToGain(this double ratio)
        {
            return (int)Math.Round(ratio * 10000d) - 10000;
        }
    }
}
