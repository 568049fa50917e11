using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Platforms.Payment;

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

        Task BuySkuItemAsync(PaymentController payment, bool waitResultDialog);

        Task ExchangeSkuItemAsync(SkuItemMaster exchangeResult, PaymentController payment, bool waitResultDialog);
    }
}
