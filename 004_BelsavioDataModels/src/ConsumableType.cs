/*
 * Codes start at 0 but skip 2, so Shortening is 3; casting 2 gives an unnamed value.
 */
namespace Belsavio.DataModels
{
    public enum ConsumableType
    {
        Boost             = 0,
        Acquisition       = 1,
        Shortening        = 3,
        MarchShortening   = 4,
        Other             = 5,
        CapacityExtension = 6,
        SummonFieldBoss   = 7,
        Artifact          = 8,
    }
}
