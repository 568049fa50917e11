/*
 * Tests BodyPart values as combined bit flags.
 */
namespace Belsavio.DataModels
{
    public static class BodyPartExtensions
    {
        /// <summary>
        /// True only when all of target's bits are set in self; a zero target always returns true.
        /// </summary>
        public static bool HasFlag(this BodyPart self, BodyPart target) => (self & target) == target;
    }
}
