/*
 * Fronts in-app purchasing for the game. It builds one PurchaseGacct from the injected storage,
 * platform and payment model, and forwards product lookup, buying and both restore calls to it.
 * The purchase object is given ShowBuySkuItemResultTask as its result callback, so each purchase
 * result it reports comes back here to be shown as a reward dialog or an error message. Exchanging
 * an item for an owned consumable does not go through the purchase object: the caller passes the
 * resulting item, and this class only shows the outcome. Both dialog paths run as coroutines that
 * TaskHelper.StartCoroutine wraps in tasks.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.Platforms.Payment.Gacct;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Storage;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigation;

namespace Belsavio.Platforms.Payment
{
    public class PaymentController
    {

        #region Fields
        readonly PaymentModel _payment;
        readonly DialogGroup _dialogGroup;
        readonly IPageNavigationTokenGetter _navigationTokenGetter;
        ILoading _loadingIndicator;
        IPurchase _purchase;

        #endregion Fields

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PaymentController(
            TorvatraConfig torvatraConfig,
            TorvatraAccount torvatraAccount,
            IKeyValueStorage storage,
            GameModel game,
            DialogGroup dialogGroup,
            LockedLoading lockedLoading,
            ExceptionHandler exceptionHandler,
            IPageNavigationTokenGetter navigationTokenGetter,
            ILoading loading
            )
        {
            _payment = game.Payment;
            _dialogGroup = dialogGroup;
            _navigationTokenGetter = navigationTokenGetter;
            _loadingIndicator = loading;

            // ShowBuySkuItemResultTask becomes the purchase object's result callback, so this
            // class decides how each purchase result is displayed.
            _purchase = new PurchaseGacct(storage, game.AppInfo.ClientPlatform, _payment, exceptionHandler, _loadingIndicator, ShowBuySkuItemResultTask);

            // Initialization is started but not awaited, so the constructor returns at once and a
            // failure is left to FireAndForget instead of being thrown here.
            _purchase.InitializeAsync(false).FireAndForget();

        }

        #endregion コンストラクタ

        #region Privates

        /// <summary>
        ///     SkuItem購入後のダイアログ表示を行います。
        /// </summary>
        /// <param name="awaitDialog">購入結果の画面終了を待つかどうか</param>
        Task ShowBuySkuItemResultTask(SkuItemMaster skuItemMaster, string errorMessage, bool awaitDialog)
        {
            // The task finishes when the coroutine ends, so for a delivered item its duration
            // depends on awaitDialog.
            return TaskHelper.StartCoroutine(ShowBuySkuItemResultIterator(skuItemMaster, errorMessage, awaitDialog));
        }

        IEnumerator ShowBuySkuItemResultIterator(SkuItemMaster skuItemMaster, string errorMessage, bool awaitDialog)
        {
            var cancellationToken = CancellationToken.None;

            // A non-null item takes priority and errorMessage is then ignored; if the item is null
            // and the message is null or empty, nothing is shown.
            if (skuItemMaster != null)
            {
                var chargeCoinReward = new ChargeCoinShopRewardDialogModel(_dialogGroup);

                chargeCoinReward.MakeGetDialogModel(skuItemMaster,
                        x =>
                        {
                            // Coin items are shown as newly obtained, and all other items as
                            // already received.
                            if (skuItemMaster.IsCoinItem)
                            {
                                x.AlreadyGet = false;
                            }
                            else
                            {
                                x.AlreadyGet = true;
                            }
                        });

                // The dialog opens immediately either way; awaitDialog only controls whether the
                // returned task waits for it to close.
                var openDialogTask = chargeCoinReward.OpenAsync(x => { });

                if (awaitDialog)
                {
                    yield return openDialogTask;
                }
            }
            else if (!String.IsNullOrEmpty(errorMessage))
            {
                // Unlike the reward dialog, the error confirmation is always waited on, and with
                // CancellationToken.None it cannot be cancelled from outside.
                yield return _dialogGroup.ShowConfirmationMessageAsync(errorMessage, cancellationToken);
            }
        }

        #endregion Privates

        #region IPurchase


        //SKUアイテム情報のリストを渡すと、
        // ユニバーサルID・AppStoreID・GooglePlayStoreIDを取得できる
        public Task<Dictionary<string, ProductItem>> GetProductIdsAsync(IEnumerable<SkuItemMaster> skuItemMasters)
        {
            return _purchase.GetProductIdsAsync(skuItemMasters);
        }


        //AppStoreID・GooglePlayStoreID・ゲーム内SKUID・SKUグループIDを渡すと、
        //購入処理が走る
        public Task BuySkuItemAsync(string platformSkuId, int gameSkuId, int skuGroupId, bool awaitResultDialog)
        {
            // platformSkuId is the store-side product ID and gameSkuId the game's own SKU ID;
            // awaitResultDialog is passed on unchanged.
            return _purchase.BuySkuItemAsync(platformSkuId, gameSkuId, skuGroupId, awaitResultDialog);
        }

        /// <summary>
        ///     遺産と引き換えにチケットを購入する
        /// </summary>
        /// <param name="skuItemExchangeCandidateId"> SKUアイテムを購入するために必要な遺産をマスター上で弁別するID </param>
        public Task ExchangeSkuItemAsync(int consumableMasterId, int skuItemExchangeCandidateId, SkuItemMaster exchangeResult, bool awaitResultDialog)
        {
            return TaskHelper.StartCoroutine(ExchangeSkuItemIterator(consumableMasterId, skuItemExchangeCandidateId, exchangeResult, awaitResultDialog));
        }

        public IEnumerator ExchangeSkuItemIterator(int consumableMasterId, int skuItemExchangeCandidateId, SkuItemMaster exchangeResult, bool awaitResultDialog)
        {
            var cancellationToken = CancellationToken.None;


            // exchangeResult is the item the caller already obtained; null is treated as a failure
            // to reach the store, and a fixed message is shown instead.
            if (exchangeResult != null)
            {
                var chargeCoinReward = new ChargeCoinShopRewardDialogModel(_dialogGroup);

                chargeCoinReward.MakeGetDialogModel(exchangeResult);

                // As in the purchase path, the dialog opens immediately and awaitResultDialog only
                // decides whether the coroutine waits for it.
                var openDialogTask = chargeCoinReward.OpenAsync(x => { });

                if (awaitResultDialog)
                {
                    yield return openDialogTask;
                }
            }
            else
            {
                yield return _dialogGroup.ShowConfirmationMessageAsync("ストアへの通信が出来ません。", cancellationToken);
            }
        }



        /// <summary>
        /// リストア処理
        /// </summary>
        public Task RestoreStoreAsync()
        {
            return _purchase.RestoreStoreAsync();
        }

        /// <summary>
        /// ゲームサーバアイテムのリストア
        /// </summary>
        public Task<bool> RestoreGameServerAsync()
        {
            return _purchase.RestoreGameServerAsync();
        }
        #endregion IPurchase

    }
}
