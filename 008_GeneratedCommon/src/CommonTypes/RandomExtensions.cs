/*
 * Probability checks against a RandomBase for each ratio type. Values at or below zero never hit,
 * and values at or above one always hit without drawing a random number.
 */
using WelneLio.Randoms;

namespace GeneratedCommon.CommonTypes
{
    public static class RandomExtensions
    {
        public static bool Hit(this RandomBase random, Percentage probability)
        {
            if (probability.Quotient <= 0d) { return false; }
            if (probability.Quotient >= 1d) { return true; }
            return random.NextDouble() % 1d <= probability.Quotient;
        }
        public static bool Hit(this RandomBase random, Permyriad probability)
        {
            return HitInternal(random, probability.Value, Permyriad.Denominator);
        }

        public static bool Hit(this RandomBase random, PerMillion probability)
        {
            return HitInternal(random, probability.Value, PerMillion.Denominator);
        }

        private static bool HitInternal(RandomBase random, int probability, int max)
        {
            if (probability <= 0) { return false; }
            if (probability >= max) { return true; }
            // Draws with bounds 1 and max + 1 and hits when the draw is at most the probability;
            // for example, Permyriad 2500 hits on draws up to 2500.
            return random.NextUInt(1, unchecked((uint)(max + 1))) <= probability;
        }
    }
}
