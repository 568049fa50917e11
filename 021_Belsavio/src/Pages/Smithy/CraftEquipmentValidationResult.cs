namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// The outcome of the checks before a craft: only Execution lets it go on.
    /// </summary>
    public enum CraftEquipmentValidationResult
    {
        None,
        Execution,
        User,
        Cancel,
        TransitionOtherEquipmentSelling,
    }

    public static class CraftEquipmentValidationResultExtensions
    {
        public static bool IsSucceeded(this CraftEquipmentValidationResult result)
        {
            return result == CraftEquipmentValidationResult.Execution;
        }
    }
}
