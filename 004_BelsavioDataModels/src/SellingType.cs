/*
 * How an item is sold: Permanent is 0, the default, and BuyAndUseOnly is 1.
 */
namespace Belsavio.DataModels
{
    public enum SellingType
    {
        Permanent = 0,
        BuyAndUseOnly = 1
    }
}
