/*
 * Returns true when every bit set in target is also set in self, so a zero target always passes.
 */
namespace Belsavio.DataModels
{
    public static class LeaveAllianceValidationTypeExtensions
    {
        public static bool HasFlag(this LeaveAllianceValidationResultType self, LeaveAllianceValidationResultType target)
            => (self & target) == target;
    }
}
