using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.Dialog;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// ViewまたはViewModelへの追加メソッド
    /// </summary>
    public static partial class ChargeCoinShopViewExtensions
    {
        /// <summary>
        /// Routes to the exchange flow when the SKU group can be exchanged, otherwise to the
        /// purchase flow; both run as coroutines wrapped in a Task so callers can await them.
        /// </summary>
        public static Task PurchaseAsync(this IChargeCoinShopView view,
            IChargeCoinShopItemViewModel skuGroupViewModel, bool waitResultDialog, CancellationToken ct)
        {
            if (skuGroupViewModel.Lineup.SkuGroup.CanExchange)
            {
                return ExchangeIterator(view, skuGroupViewModel, waitResultDialog, ct).StartCoroutine();
            }
            else
            {
                return PurchaseIterator(view, skuGroupViewModel, waitResultDialog, ct).StartCoroutine();
            }
        }

        static IEnumerator ValidateExpirationIterator(IChargeCoinShopView view, IChargeCoinShopItemViewModel skuGroupViewModel, CancellationToken ct)
        {
            if (skuGroupViewModel.IsExpired)
            {
                // 期限切れで購入できない旨を報告。警告ダイアログが出てくる
                var task = view.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition.PurchaseItemDeniedBecauseOfExpiration);
                // The warning dialog is awaited before throwing, so the user sees the message and
                // the purchase flow then ends as a cancellation rather than continuing.
                yield return task;
                // その後TaskCanceledException
                throw new TaskCanceledException("期限切れ");
            }
        }

        static IEnumerator ValidateValiantDependencyIterator(IChargeCoinShopView view, IChargeCoinShopItemViewModel skuGroupViewModel, CancellationToken ct)
        {
            var valiantDependencyUnsolvedMessage = skuGroupViewModel.ValiantDependencyUnsolvedMessage;
            // A null or empty message means the hero dependency is satisfied and the flow
            // continues; any text blocks the purchase.
            if (!string.IsNullOrEmpty(valiantDependencyUnsolvedMessage))
            {
                // 依存している英雄が開放されていない旨を報告。警告ダイアログが出てくる
                var task = view.GetDialogGroup().ShowWarningMessageAsync(valiantDependencyUnsolvedMessage);
                // Same order as the expiration check: show and await the warning, then cancel with
                // TaskCanceledException.
                yield return task;
                // その後TaskCanceledException
                throw new TaskCanceledException("依存する英雄が開放されていない");
            }
        }

        /// <summary>
        /// The params of the details that are not blank; none for null.
        /// </summary>
        public static List<string> ToPresentList(this ChargeCoinDetail[] details)
        {
            return details.EmptyIfNull().Select(x => x.Param).Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
        }

        /// <summary>
        /// Shows the detail dialog of the held model on the current page's dialog group until it closes.
        /// </summary>
        public static IEnumerator OpenChargeCoinShopValiantDetailDialogIterator(this DialogModelRefHolder<ChargeCoinShopValiantDetailDialogModel> holder, CancellationToken ct)
        {
            yield return MainScene.Current.GetCurrentPageDialogGroup().ShowResultDialogAsync<bool?>(holder.Model, ct).AsCoroutine();
        }

        /// <summary>
        /// Shows the ability filter dialog of the held model on the current page's dialog group until
        /// it closes, then ends its FilterModel's OnSearch with the dialog's result. The dialog shows
        /// its own title, not the filter type and title given.
        /// </summary>
        public static IEnumerator OpenChargeCoinShopHeroAbilityFilterDialogIterator(this DialogModelRefHolder<ChargeCoinShopHeroAbilityFilterDialogModel> holder, string filterType, string title, CancellationToken ct)
        {
            var task = MainScene.Current.GetCurrentPageDialogGroup().ShowResultDialogAsync<HeroAbilityFilterCondition>(holder.Model, ct);
            yield return task.AsCoroutine();
            holder.Model.FilterModel.Close(task.Result);
        }
    }
}
