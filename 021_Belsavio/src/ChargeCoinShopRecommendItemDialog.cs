/*
 * Shows one recommended coin-shop item as a banner in a dialog and lets the user buy it from that
 * banner. The dialog model loads one SKU group through ChargeCoinShopLineupLoader and exposes the
 * first lineup entry as ContentDataContext. The dialog pushes that value into the banner control
 * when the data context or that property changes. A banner click runs the purchase coroutine. If
 * the bought group then has at most one purchase left, the model is set up again with the first
 * subsequent group, and the dialog closes if that group gives no lineup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Pages;
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.Platforms.Payment;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UniRx;
using GeneratedCommon.Tasks;

namespace Belsavio
{
    [DataContextType(typeof(ChargeCoinShopRecommendItemDialogModel))]
    class ChargeCoinShopRecommendItemDialog : DialogBase, IChargeCoinShopView, IComposite
    {
        [SerializeField]
        private ContentControl _bannerContentControl = null;

        [SerializeField]
        private CommonButton _closeButton;

        #region ViewModelProperty

        public ChargeCoinShopRecommendItemDialogModel ViewModel { get { return (ChargeCoinShopRecommendItemDialogModel)DataContext; } }

        /// <summary>
        /// Connects the view to the model in three ways: on each data-context change, on each
        /// source property change, and once right away for a model already present at start.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);

                SetContentDataContext(ViewModel?.ContentDataContext);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentDataContext":
                        SetContentDataContext(ViewModel?.ContentDataContext);
                        break;

                    // HasContent is matched here but changes nothing in the view.
                    case "HasContent":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);


                SetContentDataContext(ViewModel?.ContentDataContext);
            }
        }
        #endregion

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;

            Disposables.Add(
                _closeButton.Click.Subscribe(_ => { Close(); })
                );
        }

        private void SetBindingThis(ChargeCoinShopRecommendItemDialogModel value)
        {
            // Subscriptions go into DataContextDisposables, so they are tied to the current data
            // context. The clicked sender's DataContext is the banner content. A sender whose
            // DataContext is not an IChargeCoinShopItemViewModel gives null, and PurchaseAsync
            // turns that into an already completed task.
            DataContextDisposables.Add(
                _bannerContentControl.Click.Subscribe(x =>
                {
                    var model = ((IBindingTarget)x.Sender).DataContext as IChargeCoinShopItemViewModel;
                    PurchaseAsync(value, model, CancelOnUnsubscribed).FireAndForget();
                })
            );
        }

        private Task PurchaseAsync(ChargeCoinShopRecommendItemDialogModel vm, IChargeCoinShopItemViewModel model, CancellationToken ct)
        {
            if (model == null)
                return Task.CompletedTask;

            // Runs PurchaseIterator as a coroutine behind a Task, cancelled by ct, which is the
            // dialog's CancelOnUnsubscribed token.
            return TaskHelper.StartCoroutine(PurchaseIterator(vm, model, ct), ct, null);
        }

        private IEnumerator PurchaseIterator(ChargeCoinShopRecommendItemDialogModel vm, IChargeCoinShopItemViewModel model, CancellationToken ct)
        {
            // The purchase runs with CancellationToken.None, so it is always awaited to its end.
            // ct is checked only after the purchase, and only to skip the follow-up steps.
            var task = this.PurchaseAsync(model, true, CancellationToken.None);
            yield return task;

            if (ct.IsCancellationRequested)
                yield break;

            if (task.Status == TaskStatus.RanToCompletion)
            {
                var purchaseCount = model.Lineup.SkuGroup.RemainingCount;

                // RemainingCount is read after the purchase has finished. A null count means no
                // limit, so the current item stays. For example, a count of 1 or 0 sets
                // reachedLimit to true, while a count of 2 leaves the banner as it is.
                var reachedLimit = purchaseCount.HasValue && purchaseCount.Value <= 1;

                if (reachedLimit)
                {
                    // Only the first subsequent SKU group is tried. A null list counts as empty,
                    // so nothing changes and the dialog stays open.
                    var nextItem = model.Lineup.SubsequentSkuGroups?.EmptyIfNull().FirstOrDefault();

                    if (nextItem != null)
                    {
                        // Update Dialog's Components
                        var lineupTask = vm.SetupAsync(this.GetDataBagValue<PaymentController>(), nextItem.Id, ct);
                        
                        // Waits behind the loading indicator until the lineup task ends, and only
                        // then reads its Result.
                        yield return this.GetDataBagValue<ILoading>().LoadingOn(_ => lineupTask, ct);

                        // 이월 없다면 닫기
                        if (lineupTask.Result == null)
                            Close();
                    }
                }
            }
        }
       
        private void SetContentDataContext(ChargeCoinShopLargeContentModel value)
        {
            _bannerContentControl.DataContext = value;
        }
    }

    /// <summary>
    /// Holds the banner content for the dialog and loads it from the payment model. _game supplies
    /// the payment model and repository, and _ignoreSalesPeriod is passed into every lineup request
    /// built in SetupAsync.
    /// </summary>
    public class ChargeCoinShopRecommendItemDialogModel : DisposeOnDetachingBindableBase
    {
        private ChargeCoinShopLineupLoader _chargeCoinShopLineupLoader = new ChargeCoinShopLineupLoader();

        public ChargeCoinShopRecommendItemDialogModel(Models.GameModel game, bool ignoreSalesPeriod)
        {
            _game = game;
            _ignoreSalesPeriod = ignoreSalesPeriod;
        }

        private readonly Models.GameModel _game;
        private readonly bool _ignoreSalesPeriod;

        private static readonly PropertyChangedEventArgs ContentDataContextProperty = new PropertyChangedEventArgs("ContentDataContext");

        /// <summary>
        /// SetProperty receives the field inside the _value struct by ref, together with the cached
        /// ContentDataContextProperty args. Their property name is the string the dialog's switch
        /// matches.
        /// </summary>
        public ChargeCoinShopLargeContentModel ContentDataContext { get { return _value.ContentDataContext; } set { SetProperty(ref _value.ContentDataContext, value, ContentDataContextProperty); } }

        private struct NotifyRecord
        {
            public ChargeCoinShopLargeContentModel ContentDataContext;
        }

        private NotifyRecord _value;

        private Models.PaymentModel PaymentModel
        {
            get { return _game.Payment; }
        }

        private SyncRepository Repository
        {
            get { return _game.Repository; }
        }

        public bool HasContent => ContentDataContext != null;

        /// <summary>
        /// Starts from the payment model's side-menu choice. With no choice, ContentDataContext is
        /// set to null, which empties the banner, and an already completed task is returned.
        /// Otherwise it hands the choice's SkuGroup id to the overload below.
        /// </summary>
        public Task SetupAsync(PaymentController controller, CancellationToken ct)
        {
            var recommendItem = this.PaymentModel.ChoosedSkuItemForSideMenu;

            if (recommendItem == null)
            {
                ContentDataContext = null;

                return Task.CompletedTask;
            }

            return SetupAsync(controller, recommendItem.SkuGroup.Id, ct);
        }

        /// <summary>
        /// Requests the lineup for exactly one SKU group id. On success, the first lineup item
        /// becomes the new banner content and is returned. An empty lineup returns null and leaves
        /// ContentDataContext unchanged, and the dialog treats that null as the cue to close.
        /// </summary>
        public Task<SkuLineupItem> SetupAsync(PaymentController controller, int skuGroupMasterId, CancellationToken ct)
        {
            var option = new GetSkuLineupOption(new[] { skuGroupMasterId }, _ignoreSalesPeriod);

            return _chargeCoinShopLineupLoader.GetSkuGroupListAsync(this.PaymentModel, controller, ct, option)
                .OnSuccess(
                    x =>
                    {
                        var firstItem = x.SkuLineup.FirstOrDefault();

                        if (firstItem == null)
                            return null;

                        ContentDataContext = new ChargeCoinShopLargeContentModel(this.PaymentModel, firstItem, this.PaymentModel.ClientPlatform, x.Currency, true);

                        return firstItem;
                    });
        }

        /// <summary>
        /// The current game's lineup within its sales periods.
        /// </summary>
        public ChargeCoinShopRecommendItemDialogModel() : this(MainScene.Current.DialogModelFactory.Game, false)
        {
        }
    }
}
