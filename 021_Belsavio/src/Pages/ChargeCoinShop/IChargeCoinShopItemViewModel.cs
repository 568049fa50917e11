using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// A shop item that can be bought: its lineup entry and what keeps it from being bought.
    /// </summary>
    public interface IChargeCoinShopItemViewModel
    {
        SkuLineupItem Lineup { get; }

        bool IsExpired { get; }

        string ValiantDependencyUnsolvedMessage { get; }
    }
}
