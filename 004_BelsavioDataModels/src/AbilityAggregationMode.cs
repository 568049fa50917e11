/*
 * Two-choice enum with default numbering: Add is 0 and Max is 1.
 */
namespace Belsavio.DataModels
{
    public enum AbilityAggregationMode
    {
        Add,
        Max,
    }
}
