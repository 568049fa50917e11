/*
 * Tests whether two BarrierUnusableReason values share any set bit, treating the enum as bit
 * flags.
 */
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public static class BarrierAvailabilityExtensions
    {
        public static bool HasFlag(this BarrierUnusableReason a, BarrierUnusableReason b)
        {
            return ((int)a & (int)b) != 0;
        }
    }
}
