/*
 * Tests whether a flags value contains every bit of a target combination.
 */
namespace Belsavio.DataModels {
    public static class LeaveAllianceValidationTypeExtensions {
        public static bool HasFlag(this LeaveAllianceValidationResultType self, LeaveAllianceValidationResultType target) {
            // For self 0b0110 and target 0b0010 the mask keeps 0b0010, so the result is true; a
            // target of 0 always yields true.
            return (self & target) == target;
        }
    }
}
