/*
 * March line levels; Lowest is 5 while Low through Unlimited take 1 to 4, so sorting by value puts
 * Lowest last.
 */
namespace Belsavio.DataModels
{
    public enum MarchLineType
    {
        Undefined = 0,

        Lowest = 5,
        Low = 1,
        Middle,
        High,

        Unlimited,
    }
}
