/*
 * Group codes 1 to 5; a default 0 names no group.
 */
namespace Belsavio.DataModels
{
    public enum ConsumableGroupType
    {
        Combat      = 1,
        Resource    = 2,
        Shortening  = 3,
        Treasure      = 4,
        Other       = 5
    }
}
