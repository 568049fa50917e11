/*
 * Two assignable posts, numbered 0 and 1 in the order listed.
 */
namespace Belsavio.DataModels
{
    public enum AllianceAssignmentType
    {
        MilitaryMinister,
        ForeignMinister,
    }
}
