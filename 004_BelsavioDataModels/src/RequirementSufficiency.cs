/*
 * Whether a requirement is met: Enough is 0, the default, then Lack is 1 and Buyable is 2.
 */
namespace Belsavio.DataModels
{
    public enum RequirementSufficiency
    {
        Enough = 0,
        Lack,
        Buyable,
    }
}
