/*
 * Two id kinds numbered 1 and 2; 0 is not a member.
 */
namespace Belsavio.DataModels
{
    public enum BuyableItemIdType
    {
        SkuGroup = 1,
        PointShop = 2,
    }
}
