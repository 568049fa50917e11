/*
 * Two codes: Possible is 0 and HasJob is 1.
 */
namespace Belsavio.DataModels
{
    public enum CraftEquipmentAvailability
    {
        Possible = 0,
        HasJob = 1,
    }
}
