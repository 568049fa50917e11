/*
 * True when self contains every bit of target; a zero target always passes.
 */
using Enum;

namespace Belsavio.DataModels
{
    public static class SummonableAreaTypeExtensions
    {
        public static bool HasFlag(this SummonableAreaType self, SummonableAreaType target)
            => (self & target) == target;
    }
}
