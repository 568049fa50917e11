using Belsavio.Dialog;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// A view that buys or exchanges shop items and shows the dialogs of that flow.
    /// </summary>
    public interface IChargeCoinShopView : IDialogUser
    {
    }
}
