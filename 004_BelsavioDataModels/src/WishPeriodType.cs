/*
 * Wish period phases in order: None is 0, then Selecting, Selected and Granting up to 3.
 */
namespace Belsavio.DataModels
{
    public enum WishPeriodType
    {
        None = 0,
        Selecting = 1,
        Selected = 2,
        Granting = 3,
    }
}
