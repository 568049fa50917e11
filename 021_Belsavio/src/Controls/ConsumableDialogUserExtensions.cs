/*
 * Provides extension methods that run purchase checks and consumable dialogs for an
 * IConsumableDialogUser, fetching the dialog managers from the user's data bag.
 * ValidateBuyAbilityAndConfirmAsync first awaits ValidateBuyAbilityAsync, which runs a coroutine
 * over the item's buy ability. That coroutine either sets true or shows a dialog explaining why
 * the item can't be bought. Only for ChargeCoin purchases does a true result lead on to a
 * gold-consumption confirmation. The remaining methods forward their arguments unchanged to
 * ConsumableUseDialogManager.
 */
namespace Belsavio.Controls {
    using I2.Loc;
    using GeneratedCommon.Tasks;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.Common;
    using Belsavio.Dialog;
    using Belsavio.Pages.Consumable;
    using System.Threading;
    using System.Threading.Tasks;
    using TaskNavigation.Navigatables.Dialogs;

    public static class ConsumableDialogUserExtensions {
        /// <summary>
        /// Returns the ConsumableUseDialogManager stored in the user's data bag; the other helpers
        /// here reach the same manager.
        /// </summary>
        public static ConsumableUseDialogManager GetConsumableDialogManager(this IConsumableDialogUser user) {
            return user.GetDataBagValue<ConsumableUseDialogManager>();
        }

        public static Task ShowConfirmChargeCoinAsync(this IConsumableDialogUser user, CancellationToken ct = default(CancellationToken))
        {
            var consumableDialogManager = user.GetDataBagValue<ConsumableUseDialogManager>();
            return consumableDialogManager.ShowConfirmChargeCoinAsync(ct);
        }

        /// <summary>
        /// Combines the buy-ability check with a spending confirmation; quantity only matters on
        /// the ChargeCoin path.
        /// </summary>
        public static Task<bool> ValidateBuyAbilityAndConfirmAsync(this IConsumableDialogUser user, DataModels.IShopItem item, DataModels.ParameterCode code, long quantity, CancellationToken ct = default(CancellationToken))
        {
            var task = user.ValidateBuyAbilityAsync(item, code, ct);
            // For any code other than ChargeCoin, the validation task is returned as it is, with
            // no confirmation step.
            if (code != DataModels.ParameterCode.ChargeCoin) {
                return task;
            }

            // The confirmation only runs after validation succeeds with true; a false result
            // short-circuits to a completed false task.
            return task.OnSuccessWithTask(t => {
                if (!t) {
                    return Task.FromResult(false);
                }

                // Total cost is the unit price for this code times quantity, read through
                // GetPrice(code).Value. For example, price 50 and quantity 3 gives 150.
                var coin = item.GetPrice(code).Value * quantity;
                // Format arguments are the item name as {0}, the total coin as {1} and the
                // quantity as {2}.
                var message = string.Format(ScriptLocalization.TermDefinition_IConsumableDialogUser.PurchasingGoldWillBeSpentAreYouOkFormat,
                    item.Name,
                    coin,
                    quantity
                );
                // The final bool is the user's answer to the gold-consumption confirmation.
                return user.ConfirmGoldConsumptionAsync(coin, message, ct);
            });
        }

        public static Task<bool> ValidateBuyAbilityAsync(this IConsumableDialogUser user, DataModels.IShopItem item, DataModels.ParameterCode code, CancellationToken ct) {
            // TaskHelper.StartCoroutine runs the iterator and passes it c, the callback that sets
            // the task's bool result.
            return TaskHelper.StartCoroutine<bool>(c => ValidateBuyAbilityIterator(c, user, item, code, ct));
        }

        /// <summary>
        /// Only the Buyable case calls setResult. Each lack case yields on a dialog task and then
        /// stops without setting a result.
        /// </summary>
        static System.Collections.IEnumerator ValidateBuyAbilityIterator(System.Action<bool> setResult, IConsumableDialogUser user, DataModels.IShopItem item, DataModels.ParameterCode code, CancellationToken ct) {
            var ability = item.GetBuyAbility(code);
            switch (ability) {
                case DataModels.BuyAbility.Buyable:
                    setResult(true);
                    break;
                case DataModels.BuyAbility.LackOfChargeCoin:
                    // Lack of charge coin leads to the charge-coin confirmation dialog instead of
                    // a warning message.
                    yield return user.ShowConfirmChargeCoinAsync(ct);
                    yield break;
                case DataModels.BuyAbility.LackOfLoyaltyPoint:
                    yield return user.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_IConsumableDialogUser.LackingAlliancePointAlliancePointCanBeObtainedByAllianceHelpOrAllianceGift, ct);
                    yield break;
                case DataModels.BuyAbility.LackOfAllianceLevel:
                    // The message includes the item's RequiredAllianceLevel so the user sees the
                    // level needed.
                    yield return user.GetDialogGroup().ShowWarningMessageAsync(string.Format(ScriptLocalization.TermDefinition_IConsumableDialogUser.AllianceLevelIsNotEnoughAllianceLevelOrHigherCanPurchaseFormat, item.RequiredAllianceLevel), ct);
                    yield break;
                case DataModels.BuyAbility.NotSale:
                    yield return user.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_IConsumableDialogUser.CurrentlyNotForSale, ct);
                    yield break;
                default:
                    // Any BuyAbility value not listed above throws.
                    throw new System.Exception("未対応");
            }
        }

        /// <summary>
        /// The validator is handed through unchanged, so the dialog manager decides when to call it
        /// with a chosen quantity.
        /// </summary>
        public static Task<long> ShowMultipleAsync(this IConsumableDialogUser user, DataModels.Consumable consumable, ConsumableUseModel model, System.Func<long, Task<bool>> validator, CancellationToken ct) {
            var consumableDialogManager = user.GetDataBagValue<ConsumableUseDialogManager>();
            return consumableDialogManager.ShowConsumableUseMultipleDialogAsync(consumable, model, validator, ct);
        }

        public static Task ShowNoticeLimitedUsedQuantity(this IConsumableDialogUser user, DataModels.ConsumableMaster consumable, int requiredQuantity, int usedQuantity) {
            var consumableDialogManager = user.GetConsumableDialogManager();
            return consumableDialogManager.ShowNoticeLimitedUsedQuantity(consumable, requiredQuantity, usedQuantity);
        }
    }
}
