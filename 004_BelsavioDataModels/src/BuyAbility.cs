/*
 * Buyable is 0; values 1 to 4 each name a single reason that blocks purchase.
 */
namespace Belsavio.DataModels
{
    public enum BuyAbility
    {
        Buyable          = 0x00,
        LackOfChargeCoin = 0x01,
        LackOfLoyaltyPoint = 0x02,
        LackOfAllianceLevel = 0x03,
        NotSale = 0x04,
    }
}
