/*
 * Flag test: true when every bit of target is set in self, so a zero target always passes.
 */
namespace Belsavio.DataModels
{
    public static class MarchTargetTypeExtensions
    {
        public static bool HasFlag(this MarchTargetType self, MarchTargetType target)
            => (self & target) == target;
    }
}
