/*
 * Three codes: Complete is 0, Incomplete is 1 and Unable is 2.
 */
namespace Belsavio.DataModels
{
    public enum CapacityExtensibility
    {
        Complete = 0,
        Incomplete = 1,
        Unable = 2,
    }
}
