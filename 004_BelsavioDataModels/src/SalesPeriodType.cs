/*
 * Sales period kinds numbered 1 to 4, from Eternity to AfterLastAccess; 0 names no member.
 */
namespace Belsavio.DataModels
{
    public enum SalesPeriodType
    {
        Eternity = 1,
        Limited,
        Stronghold,
        AfterLastAccess,
    }
}
