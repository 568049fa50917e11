/*
 * Read-only shop entry with name, description and quantity, nullable ChargeCoin and LoyaltyPoint
 * prices with for-sale flags, an alliance level requirement, and two amounts.
 */
namespace Belsavio
{
    public interface IShopContentModel
    {
        string Name { get; }
        string Description { get; }
        long Quantity { get; }
        long? ChargeCoinPrice { get; }
        long? LoyaltyPointPrice { get; }
        bool ForSaleByChargeCoin { get; }
        bool ForSaleByLoyaltyPoint { get; }
        bool ArrivalAllianceLevel { get; }
        int RequiredAllianceLevel { get; }
        long ChargeCoin { get; }
        long LoyaltyPoint { get; }
    }
}
