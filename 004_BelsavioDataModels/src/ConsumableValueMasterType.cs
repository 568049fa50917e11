/*
 * Same codes as ConsumableType but without Other and Artifact, so 2 and 5 are skipped.
 */
namespace Belsavio.DataModels
{
    public enum ConsumableValueMasterType
    {
        Boost             = 0,
        Acquisition       = 1,
        Shortening        = 3,
        MarchShortening   = 4,
        CapacityExtension = 6,
        SummonFieldBoss   = 7,
    }
}
