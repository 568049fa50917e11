using System.Collections;
using System.Threading;
using Belsavio.Dialog;
using Belsavio.Platforms.Payment;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.ChargeCoinShop
{
    public static partial class ChargeCoinShopViewExtensions
    {
        /// <summary>
        /// Checks the item, then buys it through the payment controller of the view's data bag.
        /// </summary>
        static IEnumerator PurchaseIterator(IChargeCoinShopView view, IChargeCoinShopItemViewModel skuGroupViewModel, bool waitResultDialog, CancellationToken ct)
        {
            yield return ValidateExpirationIterator(view, skuGroupViewModel, ct);
            yield return ValidateValiantDependencyIterator(view, skuGroupViewModel, ct);
            yield return skuGroupViewModel.BuySkuItemAsync(view.GetDataBagValue<PaymentController>(), waitResultDialog);
        }

        /// <summary>
        /// Checks the item and asks for confirmation, then exchanges the ticket for it.
        /// </summary>
        static IEnumerator ExchangeIterator(IChargeCoinShopView view, IChargeCoinShopItemViewModel skuGroupViewModel, bool waitResultDialog, CancellationToken ct)
        {
            yield return ValidateExpirationIterator(view, skuGroupViewModel, ct);
            var dialogModel = new ChargeCoinShopExchangeConfirmationDialogModel(skuGroupViewModel.Lineup);
            var confirmation = view.GetDialogGroup().ShowModalResultDialogAsync<bool>(dialogModel, ct);
            yield return confirmation;
            if (!confirmation.Result)
            {
                yield break;
            }
            yield return skuGroupViewModel.ExchangeSkuItemAsync(dialogModel.ExchangeResult, view.GetDataBagValue<PaymentController>(), waitResultDialog);
        }
    }
}
