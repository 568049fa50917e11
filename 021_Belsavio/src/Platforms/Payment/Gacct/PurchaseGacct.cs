/*
 * Connects the native store SDK (PaymentKit) with the game server, turning native listener
 * callbacks into awaitable tasks through shared TaskCompletionSource fields. A purchase runs
 * through BuySkuItemAsync: it first redeems any receipt already stored for the SKU, then fetches
 * product details, stores a pending record in PurchaseTransactionManager and calls the native
 * StartPayment. The native success callback attaches the receipt to that record, finishes the
 * native transaction and redeems the purchase on the server via ChargeProductAsync, which in turn
 * completes _tcsStartPayment. Initialization, product lookup and the purchase each keep one source
 * that overlapping callers share. RestoreGameServerAsync redeems stored receipts for the current
 * user one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using gu3.Device;
using gu3.Payment;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Storage;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using UnityEngine;
using ApplicationException = Belsavio.DataModels.ApplicationException;

namespace Belsavio.Platforms.Payment.Gacct
{
    /// <summary>
    /// iOSとAndroidの半リアルタイム型のストア処理
    /// iOSは掛け捨て型のサブスクがあるので購入復元が必須。
    /// Androidは買い切り型なので一時バッファ的に使う。
    /// ＰｕｒｃｈａｓｅTransactionManagerの動作モードによって使い分ける
    /// </summary>
    internal class PurchaseGacct : IPaymentListener, IPurchase
    {
        /// <summary>
        /// コールバックの中でちょっとした各種操作をしてるので、
        /// 同じ関数に複数回到達することを考慮して内部的なキューを持っておく
        /// </summary>
        private readonly PurchaseTransactionManager _transactionManager;
        private readonly PaymentModel _payment;
        private readonly ILoading _loading;
        private readonly ExceptionHandler _exceptionHandler;
        /// <summary>
        /// Shows the purchase result. It receives the bought SKU master, the server's error message
        /// and the await-dialog flag, and is awaited together with the removal of the stored record
        /// in ChargeProductIterator.
        /// </summary>
        private Func<SkuItemMaster, string, bool, Task> _buyResultDialogTask;
        /// <summary>
        /// 初期化処理のTCS。初期化中や初期化した後はnull以外
        /// </summary>
        private TaskCompletionSource<Null> _tcsInitialize;
        /// <summary>
        /// 商品情報取得処理のTCS。初期化中や取得した後はnull以外
        /// ValueがnullのDictionaryの可能性もある。
        /// </summary>
        private TaskCompletionSource<Dictionary<string, ProductItem>> _tcsGetProductIds;
        /// <summary>
        /// 購入処理のTCS。購入処理中はnull以外
        /// </summary>
        private TaskCompletionSource<object> _tcsStartPayment;
        /// <summary>
        /// ダイアログを待つか
        /// </summary>
        private bool _awaitResultDialog;
        /// <summary>
        /// Returns the loading source of the most recent BuySkuItemIterator run. Each purchase
        /// replaces it, and it is completed when that purchase's task ends.
        /// </summary>
        TaskCompletionSource<Null> IPurchase.TcsForLoadingOn { get { return _tcsForLoadingOn; } }            
        /// <summary>
        /// iOS,Androidが共に実装した、ローディングを完了できる源
        /// ユーザ操作不要なので、ローディングはユーザ起因の処理が起こったと勘違いされるのを防ぐ狙いがある
        /// </summary>
        private TaskCompletionSource<Null> _tcsForLoadingOn;
        /// <summary>
        /// Holds the running restore so that overlapping RestoreGameServerAsync calls share one
        /// loop while it is still in progress.
        /// </summary>
        private Task<bool> _restorePaymentTask;

        /// <summary>
        /// The transaction manager reads the user id through a delegate, so records are tagged with
        /// whoever is logged in at the time of each call. Storage read errors it reports are
        /// forwarded to the exception log.
        /// </summary>
        public PurchaseGacct(IKeyValueStorage storage, ClientPlatformType clientPlatform, PaymentModel payment, ExceptionHandler exceptionHandler, ILoading loading, Func<SkuItemMaster, string, bool, Task> f)
        {
            _payment = payment;
            _buyResultDialogTask = f;
            _loading = loading;
            _exceptionHandler = exceptionHandler;
            _transactionManager = new PurchaseTransactionManager(storage, clientPlatform, () => payment.UserId);

            _transactionManager.OnPurchaseTransactionError.Subscribe(ex =>
            {
                exceptionHandler.SendUnexpectedExceptionLog(ex);
            });
        }

        #region IPaymentListener


        /// <summary>
        /// Completes the pending initialization if InitializeAsync created one. A repeated success
        /// after completion is ignored by TrySetResult.
        /// </summary>
        public void OnSetupSucceeded(string message)
        {
            InitializeFinished();
        }

        public void OnSetupFailed(string message)
        {
            // A failed setup is retried at once. Passing force makes InitializeAsync create a new
            // completion source and call native Initialize again, so setup is retried until it
            // succeeds.
            InitializeAsync(true);
        }

        public void OnUpdateProductDetails(ProductContainer products)
        {
            // Copies each native product into a ProductItem keyed by its id. If an id appears
            // twice, the later entry wins.
            Dictionary<string, ProductItem> dictionary = new Dictionary<string, ProductItem>();
            foreach (var product in products.Contents)
            {
                
                dictionary[product.id] = new ProductItem
                {
                    currency = product.currency,
                    id = product.id,
                    localizedDescription = product.localizedDescription,
                    localizedPrice = product.localizedPrice,
                    localizedTitle = product.localizedTitle,
                    price = product.price,
                };
                
            }
            // Completes the request started in GetProductIdsAsync. If no request is pending, the
            // list is dropped.
            OnGetProductIdsSucceeded(dictionary);
           
        }

        public void OnQueryInventoryFailed(string message)
        {
            // Fails the pending product request with a localized message. The continuation in
            // GetProductIdsAsync then clears the field, so the next call asks the store again.
            OnGetProductIdsException(new ApplicationException(ApplicationErrorType.None, I2.Loc.ScriptLocalization.TermDefinition_PaymentController.CouldNotGetStoreProducts));
        }

        public void OnPurchaseSucceeded(PurchaseContainer purchaseContainer)
        {
            // Failures are reported here rather than rethrown, so no exception escapes back into
            // the native listener call.
            try
            {
                gu3.Payment.Purchase[] purchases = purchaseContainer.Contents;
                MetaPurchase meta = purchaseContainer.Meta;
                OnPurchaseSucceededInternal(purchases, meta);
            }
            catch (Exception e)
            {
                GeneratedCommon.ApplicationModel.Application.Current.ReportUnhandledException(e);
            }
        }

        private void OnPurchaseSucceededInternal(gu3.Payment.Purchase[] purchases, MetaPurchase meta)
        {
            if (!_payment.IsLoggedIn)
            {
                // ログイン処理中は何もしない
                // バックグラウンドで動作し、課金処理に際して次画面への遷移ブロックの役割
                // iOSはキューを処理しないといけないので、TransactionManagerで完了したレシートだけ
                // connect通信できるようにしてる
                return;
            }

            // Receipts are stored and redeemed in a coroutine. Success completes the pending
            // purchase, a cancellation is ignored and any other error fails it. If no purchase is
            // pending, as with transactions replayed by ResumePayment, the completion calls do
            // nothing.
            WelneLio.TaskHelper.StartCoroutine(FinishPaymentIterator(purchases, meta))
                .OnSuccess(() => OnStartPaymentSucceeded())
                .OnError<Exception>(ex =>
                {
                    if (ex is TaskCanceledException)
                    {
                        return;
                    }
                    OnStartPaymentException(ex);
                })
                .FireAndForget();
        }

        private IEnumerator FinishPaymentIterator(gu3.Payment.Purchase[] purchases, MetaPurchase meta)
        {
            if (purchases != null)
            {
                foreach (var p in purchases)
                {
                    // When iOSDeprecatedReceipt is set, each transaction carries its own receipt
                    // in p.data. Otherwise the single store receipt from the metadata is saved
                    // with every purchase.
                    string receipt = meta.iOSDeprecatedReceipt ? p.data : meta.iOSStoreReceipt;
                    // The receipt is written to storage before the store is told the transaction
                    // is finished. The returned record may belong to another user if it was
                    // adopted from a receipt-less entry.
                    var t = _transactionManager.SetReceiptAsync(p.productId, p.orderId, meta.iOSDeprecatedReceipt, receipt, p.androidSignature, p.data, GetLanguageLocale());
                    yield return t;
                    Belsavio.DataModels.Purchase storagedPurchase = t.Result;

                    // Because finishing happens only after the receipt is saved, a purchase that
                    // has not yet been redeemed can still be found in storage by
                    // RestoreGameServerAsync.
                    PaymentKit.FinishPaymentTransaction(p.orderId);
                    // Price and currency for analytics come from the last fetched product list. A
                    // product missing from that list is not tracked.
                    ProductItem? product = GetProductId(p.productId);
                    if (product != null)
                    {
                        AnalyticsController.TrackPurchase(p.productId, product.Value.price, product.Value.currency);
                    }
                    
                    // C#DebugMenuのテスト購入を対話なしにするなどで、動いてしまうのを防ぐ
                    if (storagedPurchase.UserId == _payment.UserId)
                    {
                        // Only records tagged with the current user are redeemed here. Any other
                        // record stays in storage with its receipt.
                        yield return ChargeProductAsync(p.productId, _awaitResultDialog);
                    }
                }

                
            }
        }

        public void OnPurchaseFailed(string message)
        {
            OnStartPaymentException(new ApplicationException(ApplicationErrorType.None, I2.Loc.ScriptLocalization.TermDefinition_PaymentController.FailedToSettlement));
        }

        public void OnPurchaseCanceled(string message)
        {
            OnStartPaymentCanceled();
        }

        public void OnPurchaseAlreadyOwned(string message)
        {
            // ここから処理再開しないとつづかない
            WelneLio.TaskHelper.DelayFrame(10)
                .Then(_ => ResumePayment());

            _exceptionHandler.SendUnexpectedExceptionLog(new Exception("OnPurchaseAlreadyOwned"));
        }

        public void OnPurchaseDeferred(string message)
        {
            OnStartPaymentException(new ApplicationException(ApplicationErrorType.None, I2.Loc.ScriptLocalization.TermDefinition_PaymentController.WaitingForSettlementApproval));
        }

        public void OnPurchaseFinished(bool isSuccess)
        {
        }

        #endregion

        private Task<IBuySkuItemResponse> ChargeProductAsync(string platformSkuId, bool awaitDialog)
        {
            // The task's result is whatever ChargeProductIterator passes to its callback, which is
            // the server response.
            return TaskHelper.StartCoroutine<IBuySkuItemResponse>(c => ChargeProductIterator(platformSkuId, awaitDialog, c));
        }

        private IEnumerator ChargeProductIterator(string platformSkuId, bool awaitDialog, Action<IBuySkuItemResponse> callback)
        {
            Belsavio.DataModels.Purchase p = _transactionManager.GetPurchase(platformSkuId);
            // A record without a receipt cannot be redeemed, so it is deleted and the callback is
            // never called.
            if (p == null || !p.ExistReceipt)
            {
                yield return _transactionManager.RemoveAsync(platformSkuId);
                yield break;
            }
            var task = _payment.BuySkuItemAsync(p);
            yield return task;
            // The record is removed only when the server call completes. Otherwise it stays
            // stored, and a later restore picks it up again.
            if (task.Status == TaskStatus.RanToCompletion)
            {
                IBuySkuItemResponse result = task.Result;
                // BuyResultDialogを呼ぶかはそれぞれ違う
                // google playの取引キャンセルが押せなくなるのがケースバイケース
                // 多少カジュアルにみせるためにあえて呼ばない場合がある
                var t1 = _buyResultDialogTask(result.SkuItemMaster, result.ErrorMessage, awaitDialog);
                var t2 = _transactionManager.RemoveAsync(platformSkuId);
                // The result dialog and the record removal run in parallel, and the callback fires
                // only after both finish.
                yield return Task.WhenAll(t1, t2);

                callback(result);
            }
        }

        #region 初期化処理

        private void InitializeFinished()
        {
            if (_tcsInitialize != null)
            {
                _tcsInitialize.TrySetResult(null);
            }
        }

        public Task InitializeAsync(bool force)
        {
            // Without force, every caller shares the existing initialization task. The first call,
            // or a forced one, creates a new source and starts native init, which OnSetupSucceeded
            // later completes.
            if (!force && _tcsInitialize != null)
            {
                return _tcsInitialize.Task;
            }
            _tcsInitialize = new TaskCompletionSource<Null>();
            Initialize();
            return _tcsInitialize.Task;
        }

        #endregion

        private void OnGetProductIdsSucceeded(Dictionary<string, ProductItem> products)
        {
            if (_tcsGetProductIds != null)
            {
                _tcsGetProductIds.TrySetResult(products);
            }
        }

        private void OnGetProductIdsException(ApplicationException e)
        {
            if (_tcsGetProductIds != null)
            {
                _tcsGetProductIds.TrySetException(e);
            }
        }

        private ProductItem? GetProductId(string productId)
        {
            // Looks the product up in the last fetched list. Returns null when no list was ever
            // requested or when the id is missing from it.
            if (_tcsGetProductIds != null)
            {
                return _tcsGetProductIds.Task.Result.GetValueOrDefault(productId);
            }
            return null;
        }

        public Task<Dictionary<string, ProductItem>> GetProductIdsAsync(IEnumerable<SkuItemMaster> skuItemMasters)
        {
            // Maps each SKU master to its platform id and removes duplicates, so the store is
            // asked about each id once.
            var productIds = skuItemMasters.Select(x => _payment.GetPlatformSkuId(x)).Distinct().ToArray();
            return GetProductIdsAsync(productIds);
        }

        private Task<Dictionary<string, ProductItem>> GetProductIdsAsync(string[] productIds)
        {
            if (_tcsGetProductIds != null)
            {
                // A request that is still pending is shared. A completed list is reused only if it
                // holds every requested id: a list with A and B serves a request for B, but a
                // request for A and C fetches again.
                if (!_tcsGetProductIds.Task.IsCompleted)
                {
                    // 取得完了前に再度呼ばれた場合は同じタスクを返却
                    // 必ずGetProductIdsAsync(productIds)を使うため無用な処理が走ることはない想定
                    return _tcsGetProductIds.Task;
                }
                if (_tcsGetProductIds.Task.Status == TaskStatus.RanToCompletion)
                {
                    // 取得済みの商品リストに指定した商品IDが全て含まれていれば再取得は行わない
                    Dictionary<string, ProductItem> products = _tcsGetProductIds.Task.Result;
                    bool all = productIds.All(id => products.Values.Any(p => p.id == id));
                    if (all)
                    {
                        return _tcsGetProductIds.Task;
                    }
                }
            }

            // Reached on the first call, after a failed or timed-out request, or when ids are
            // missing. The new source replaces the old one before the native request goes out.
            _tcsGetProductIds = new TaskCompletionSource<Dictionary<string, ProductItem>>();
            RequestProductDetails(productIds);
            Task<Dictionary<string, ProductItem>> task = _tcsGetProductIds.Task;
            var cts = new CancellationTokenSource();
            // If the store has not answered within 30 seconds, the request is failed with a
            // localized timeout and the field is cleared.
            Task.Delay(30000, cts.Token)
                .OnSuccess(() => {
                    // 30秒を超えた場合はエラー(スルー)
                    _tcsGetProductIds.TrySetException(new ApplicationException(ApplicationErrorType.None, I2.Loc.ScriptLocalization.TermDefinition_PaymentController.TimeoutForGetProductIds));
                    _tcsGetProductIds = null;
                })
                .FireAndForget();
            // Once the request ends, the timer is cancelled. A failed list is forgotten so that
            // the next call asks the store again.
            task.Then(t2 => {
                cts.Cancel();
                if (t2.IsFaulted)
                {
                    _tcsGetProductIds = null;
                }
            }).FireAndForget();
            return task;
        }

        private Task<ProductItem> GetProductAsync(string platformSkuId)
        {
            var uniquePlatformSkuIds = new[] { platformSkuId };
            return GetProductIdsAsync(uniquePlatformSkuIds)
                .OnSuccess(r =>
                {
                    if (r == null)
                    {
                        // 上記ロジックの最初側のif文のため
                        throw new TaskCanceledException("商品が見つかりません");
                    }
                    // The dictionary indexer throws when the store returned no entry for this id,
                    // which fails the returned task.
                    var result = r[platformSkuId];
                    return result;
                });
        }

        private void OnStartPaymentSucceeded()
        {
            if (_tcsStartPayment != null)
            {
                _tcsStartPayment.TrySetResult(null);
            }
        }

        private void OnStartPaymentException(Exception e)
        {
            if (_tcsStartPayment != null)
            {
                _tcsStartPayment.TrySetException(e);
            }
        }

        private void OnStartPaymentCanceled()
        {
            if (_tcsStartPayment != null)
            {
                _tcsStartPayment.TrySetCanceled();
            }
        }

        public Task BuySkuItemAsync(string platformSkuId, int gameSkuId, int skuGroupId, bool awaitResultDialog)
        {
            // Only one store purchase may be in flight. A second call while _tcsStartPayment is
            // pending throws before any coroutine starts.
            if (_tcsStartPayment != null && !_tcsStartPayment.Task.IsCompleted)
            {
                throw new InvalidOperationException("ストアの購入APIが多重起動しようとしたエラー");
            }
            return WelneLio.TaskHelper.StartCoroutine(BuySkuItemIterator(platformSkuId, gameSkuId, skuGroupId, awaitResultDialog));
        }

        private IEnumerator BuySkuItemIterator(string platformSkuId, int gameSkuId, int groupId, bool awaitResultDialog)
        {
            // Each run gets its own loading source. The local copy is completed below even if a
            // later run has replaced the field.
            var tcsForLoadingOn = new TaskCompletionSource<Null>();
            _tcsForLoadingOn = tcsForLoadingOn;

            // ローディングが長引いていれば、出す様にする。今回のは特別なので、単独で先に出す。
            // ローディング表示中は画面が止まるので、意図しないあぶない課金が発生しない。
            
            var nullCancelationToken = CancellationToken.None;
            // Loading stays on until tcsForLoadingOn completes, which happens when the purchase
            // task ends.
            _loading.LoadingOn(ct => tcsForLoadingOn.Task, nullCancelationToken).FireAndForget();

            // レシートが残っているのに領収書が貰えていない場合は、商品は貰えてるか確認し、貰ってなかったら補填する            
            if (_transactionManager.Exists(platformSkuId))
            {
                // A stored record for this SKU means an earlier purchase may not have been
                // redeemed, so a restore runs before the store is opened. This call is allowed
                // because _tcsStartPayment has not been created yet.
                var chargeTask = RestoreGameServerAsync();
                yield return chargeTask;
                if (chargeTask.Result)
                {
                    // 成功したらキャンセル扱いで終了。(上の領収書受取がスルーされた為ここでキャンセル扱いにして、結果が詳細でダイヤ増加のダイアログが表示したいだけなので。)
                    throw new TaskCanceledException("既に購入済みの商品を振り込みました");
                }
            }

            // 情報を取得する
            var getProductTask = GetProductAsync(platformSkuId);
            yield return getProductTask;
            ProductItem product = getProductTask.Result;

            // The purchase source is created only after product details arrive. Native success
            // callbacks therefore complete nothing until this point.
            _tcsStartPayment = new TaskCompletionSource<object>();
            _awaitResultDialog = awaitResultDialog;

            // The pending record must be in storage before the native purchase starts, so that
            // SetReceiptAsync can find it by SKU and user. A write error is passed to
            // OnStartPaymentException.
            yield return _transactionManager.CreateAsync(platformSkuId, gameSkuId, groupId, GetLanguageLocale(), product.currency, product.price)
                .OnError<Exception>(ex => OnStartPaymentException(ex));

            // 購入開始
            StartPayment(platformSkuId);

            var task = _tcsStartPayment.Task;
            var cts = new CancellationTokenSource();
            // A purchase that takes longer than 60 seconds is only logged; the task keeps waiting.
            Task.Delay(60000, cts.Token)
                .OnSuccess(() => {
                    // 60秒を超えた場合はエラー(スルー)
                    _exceptionHandler.SendUnexpectedExceptionLog(new TimeoutException("BuySkuItem took more than 1 minute.　platformSkuId=" + platformSkuId + " gameSkuId=" + gameSkuId));
                })
                .FireAndForget();
            // Cleanup runs on every completion: it stops the timer, releases the loading, resets
            // the dialog flag and clears the source so that a new purchase or restore may start.
            task.Then(_ => {
                cts.Cancel();
                tcsForLoadingOn.TrySetResult(null);
                _awaitResultDialog = false;
                _tcsStartPayment = null;
                if (task.IsCanceled)
                {
                    throw new TaskCanceledException("購入がキャンセルされた");
                }
            }).FireAndForget();

            // The coroutine stays alive until the purchase task finishes.
            yield return task;
        }

        public Task RestoreStoreAsync()
        {
            // アプリ起動時にネイティブ側でもSetupの処理が走るのでここでは何もする必要が無い
            ResumePayment();

            // Completes at once. Purchases delivered by the resumed queue arrive later through
            // OnPurchaseSucceeded.
            return Task.CompletedTask;
        }

        public Task<bool> RestoreGameServerAsync()
        {
            // While a restore is still running, callers receive the same task.
            if (_restorePaymentTask != null && !_restorePaymentTask.IsCompleted)
            {
                return _restorePaymentTask;
            }
            // BuySkuが走ってる間は起動しない
            if (_tcsStartPayment != null)
            {
                return Task.FromResult(false);
            }

            _restorePaymentTask = TaskHelper.StartCoroutine<bool>(c => RestoreIterator(c));
            return _restorePaymentTask;
        }

        /// <summary>
        /// Redeems the first stored receipt of the current user, then looks again, until no record
        /// with a receipt remains. ChargeProductIterator removes each record after the server call
        /// completes. The result tells whether at least one charge was attempted.
        /// </summary>
        private IEnumerator RestoreIterator(Action<bool> callBack)
        {
            bool isCharge = false;
            while (true)
            {
                var purchase = _transactionManager.GetUserPurchase()
                    .Where(x => x.ExistReceipt)
                    .FirstOrDefault();
                if (purchase == null)
                {
                    break;
                }

                // 後続処理で初期処理を走らせてはいけないので、Loadingを行われないようにする		
                var chargeTask = ChargeProductAsync(purchase.PlatformSkuId, false);
                isCharge = true;
                yield return chargeTask;
            }
            callBack(isCharge);
        }

        public void DeleteTransactionFile()
        {
        }

        private string GetLanguageLocale()
        {
            return gu3.Device.System.GetLanguageLocale();
        }

        #region Native Call

        /// <summary>
        /// Registers this object as the native listener before starting the store setup, so the
        /// setup outcome can reach OnSetupSucceeded or OnSetupFailed.
        /// </summary>
        private void Initialize()
        {
            DeviceKit.Init();
            PaymentKit.EventListener = this;
            PaymentKit.InitAndroid(default(AndroidPublicKey).Value);
        }

        private void RequestProductDetails(string[] productIds)
        {
            PaymentKit.RequestProductDetails(productIds);
        }

        private void StartPayment(string productId)
        {
            PaymentKit.StartPayment(productId);
        }

        private void ResumePayment()
        {
            PaymentKit.ResumePayment();
            // iOSだとなんかネイティブ側の状態が保留にかわり、もう一回呼ぶのが正解なので手抜きにやっとく
            PaymentKit.ResumePayment();
        }
        #endregion
    }
}
