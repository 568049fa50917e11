/*
 * View for the normal charge coin shop: it shows the player's charge coin balance, lists
 * purchasable items in a large grid and a small list, and wires the footer buttons.
 * InitializeIterator first sets up the view model with the PaymentController from the data bag.
 * StartInternal then applies the localized labels and calls OnStart, which binds to the current
 * view model and binds again whenever the data context changes. Clicking a listed item starts a
 * purchase and refreshes the view model on success. AwaitReturn and AwaitValiant expose the close
 * and mode switch clicks to the navigator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using static I2.Loc.ScriptLocalization;
using WelneLio;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Platforms.Payment;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;

namespace Belsavio.Pages.ChargeCoinShop
{
    [DataContextType(typeof(ChargeCoinShopPageModel))]
    public class ChargeCoinShopPage : PageViewBase<MainScene>, IChargeCoinShopView, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        /// <summary>
        /// Banner image id passed to SetBannerTextureAsync for the mode switch button image.
        /// </summary>
        private const int NormalBannerImageId = 1;
        
        [SerializeField]
        private Text _titleText = null;
        [SerializeField]
        private CommonButton _modeSwitchButton = null;
        [SerializeField]
        private RawImage _modeSwitchButtonImage;
        [SerializeField]
        private Text _chargeCoinLabelText = null;
        [SerializeField]
        private Text _chargeCoinValueText = null;
        [SerializeField]
        private VirtualizingGridListView _largeContentListView = null;
        [SerializeField]
        private Text _largeContentListText = null;
        [SerializeField]
        private ListView _smallContentListView = null;
        /// <summary>
        /// Positional list: index 0 is purchase detail, 1 terms of service, 2 trade and 3
        /// settlement, so it needs at least four entries or StartInternal and the accessors throw.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _contentButtons;
        [SerializeField]
        private CommonButton _torvatraChargeButton;
        [SerializeField]
        private CommonButton _closeButton = null;        

        /// <summary>
        /// Source for the banner load that is running; LoadSwitchBanner cancels it before starting
        /// another, and the load clears the field when it finishes.
        /// </summary>
        private CancellationTokenSource _loadSwitchBannerCts;

        /// <summary>
        /// Casts DataContext, so a null context gives null and a context of another type throws
        /// InvalidCastException.
        /// </summary>
        public ChargeCoinShopPageModel ViewModel
        {
            get { return (ChargeCoinShopPageModel)DataContext; }
        }

        private void OnStart()
        {
            // A null view model after a change leaves the current display untouched; otherwise
            // buttons, list clicks and the banner are bound again for the new model.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);
                SetChargeCoin(ViewModel?.ChargeCoin ?? 0);
                SetContents(ViewModel?.Contents);
            });

            // Only ChargeCoin and Contents changes update the display; the other property names
            // listed here are matched but ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                var e = value.EventArgs;
                switch (e.PropertyName)
                {
                    case nameof(ViewModel.ChargeCoin):
                        SetChargeCoin(ViewModel?.ChargeCoin ?? 0);
                        break;
                    case nameof(ViewModel.Contents):
                        SetContents(ViewModel?.Contents);
                        break;
                    case nameof(ViewModel.IsBirthDateUnregistered):
                        break;
                    case nameof(ViewModel.RemainingValue):
                        break;
                    case nameof(ViewModel.Mode):
                        break;
                    case nameof(ViewModel.TorvatraChargeUrl):
                        break;
                }
            });

            // Applies the binding for a view model already present when OnStart runs, in addition
            // to later changes handled by the subscription above.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetChargeCoin(ViewModel?.ChargeCoin ?? 0);
                SetContents(ViewModel?.Contents);
            }
        }

        public CommonButton ShowPurchaseDetailButton
        {
            get { return _contentButtons[0]; }
        }

        public CommonButton ShowTermsOfServiceUrlButton
        {
            get { return _contentButtons[1]; }
        }

        public CommonButton ShowTradeUrlButton
        {
            get { return _contentButtons[2]; }
        }

        public CommonButton ShowSettlementUrlButton
        {
            get { return _contentButtons[3]; }
        }

        public override bool HasFadeIn
        {
            get { return false; }
        }

        /// <summary>
        /// Hands the PaymentController from the page's data bag to the view model and yields the
        /// setup task to the page's initialization loop.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // 決済SDKの初期化
            var paymentCtrl = this.GetDataBagValue<PaymentController>();
            yield return ViewModel.SetupAsync(paymentCtrl, ct);
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            _titleText.text = TermDefinition.PurchaseChargeCoin;
            _chargeCoinLabelText.text = TermDefinition_Common.Gold;
            _largeContentListText.text = TermDefinition_ChargeCoinShopView.ItemIsNotFound;
            _contentButtons[0].Label = TermDefinition.LabelForPurchaseDetail;
            _contentButtons[1].Label = TermDefinition_Common.Terms;
            _contentButtons[2].Label = TermDefinition.LabelForTrade;
            _contentButtons[3].Label = TermDefinition.LabelForSettlement;
            // Trade and settlement buttons are hidden when their localized label is empty, so a
            // language without those texts shows neither button.
            _contentButtons[2].IsVisible = !string.IsNullOrEmpty(TermDefinition.LabelForTrade);
            _contentButtons[3].IsVisible = !string.IsNullOrEmpty(TermDefinition.LabelForSettlement);
            _torvatraChargeButton.gameObject.SetActive(false);
            _closeButton.Sound = SoundEffectNames.Cancel;
            _closeButton.Label = TermDefinition.Close;
            
            OnStart();
        }

        /// <summary>
        /// Each call adds new click subscriptions to DataContextDisposables. The handlers capture
        /// value, so purchase-detail and purchase clicks act on the view model that was bound at
        /// that time.
        /// </summary>
        private void SetBindingThis(ChargeCoinShopPageModel value)
        {
            DataContextDisposables.Add(ShowTermsOfServiceUrlButton.Click.Subscribe(_ =>
            {
                Application.OpenURL(TermDefinition_Common.TermsOfServiceUrl);
            }));

            DataContextDisposables.Add(ShowTradeUrlButton.Click.Subscribe(_ =>
            {
                Application.OpenURL(TermDefinition_Common.TradeUrl);
            }));

            DataContextDisposables.Add(ShowSettlementUrlButton.Click.Subscribe(_ =>
            {
                Application.OpenURL(TermDefinition_Common.SettlementUrl);
            }));

            DataContextDisposables.Add(ShowPurchaseDetailButton.Click.Subscribe(_ =>
            {
                CreateChargeCoinShopPurchaseDetailDialog(value);
            }));

            // Clicks from both lists are merged, so large and small items share one purchase path.
            DataContextDisposables.Add(_largeContentListView.ItemClicked.Merge(_smallContentListView.ItemClicked).Subscribe<ChargeCoinShopContentModelBase>(x =>
            {
                // The refresh runs only after a successful purchase, both steps use the page's
                // navigation token, and the chain is not awaited, so the click handler returns at
                // once.
                this.PurchaseAsync(x, false, this.GetNavigationToken())
                    .OnSuccessWithTask(() => value.RefreshAsync(this.GetNavigationToken()))
                    .FireAndForget();
            }));

            LoadSwitchBanner();
        }

        private void SetChargeCoin(long value)
        {
            _chargeCoinValueText.text = value.ToSeparateString();
        }

        private void SetContents(ChargeCoinShopContentModelBase[] value)
        {
            // The "not found" text shows when value is null or empty; a null value also clears
            // both lists.
            _largeContentListText.gameObject.SetActive((value?.Length ?? 0) == 0);
            if (value == null)
            {
                _largeContentListView.DataContext = null;
                _smallContentListView.DataContext = null;
                return;
            }
            // Contents are split by runtime type: large models go to the grid and small ones to
            // the list, while any other subtype appears in neither.
            _largeContentListView.DataContext = value.OfType<ChargeCoinShopLargeContentModel>().ToArray();
            _smallContentListView.DataContext = value.OfType<ChargeCoinShopSmallContentModel>().ToArray();
        }

        private Task LoadSwitchBanner()
        {
            // An earlier banner request is cancelled and disposed before the new one starts.
            if (_loadSwitchBannerCts != null)
            {
                _loadSwitchBannerCts.Cancel();
                _loadSwitchBannerCts.Dispose();
            }

            // Linked to CancelOnUnsubscribed, so the load is also cancelled when that token fires.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(CancelOnUnsubscribed);
            _loadSwitchBannerCts = cts;

            return _modeSwitchButtonImage.SetBannerTextureAsync(this.GetAssetManager(), NormalBannerImageId, WWWBannerTextureType.ChargeCoinShopModeButton, cts.Token).ContinueWith(t =>
            {
                cts.Dispose();
                // The field is cleared only if it still holds this load's source, which leaves a
                // newer load's source in place.
                if (_loadSwitchBannerCts == cts)
                    _loadSwitchBannerCts = null;
            });
        }

        #region IDialogUser

        private void CreateChargeCoinShopPurchaseDetailDialog(ChargeCoinShopPageModel viewModel)
        {
            // Runs only when the detail request succeeds: the non-blank detail params become
            // submessages in response order, followed by fixed notes.
            viewModel.GetChargeCoinDetailAsync().OnSuccess(response =>
            {
                var paramList = new List<string>();
                // A null DetailList gives no params; null, empty or whitespace-only params are
                // skipped.
                if (response.DetailList != null)
                {
                    for (int i = 0; i < response.DetailList.Length; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(response.DetailList[i].Param))
                            paramList.Add(response.DetailList[i].Param);
                    }
                }
                
                // While the first-buy campaign is acting or before acting, the dialog uses the
                // campaign header and adds the campaign note before the gem and release notes.
                // Example: params "A", " ", "B" with status Acting give A, B, campaign, green
                // gems, red gems, release.
                if (response.FirstBuyCampaignStatus == CampaignStatus.Acting || response.FirstBuyCampaignStatus == CampaignStatus.BeforeActing)
                {
                    MessageDialog dialog = this.ShowMessageDialog(TermDefinition_ChargeCoinShopView.PurchaseDetailCampaignHeader);
                    foreach (var param in paramList)
                    {
                        dialog.ShowSubmessage(param);
                    }
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailCampaign);
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailGreenGems);
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailRedGems);
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailRelease);
                }
                else
                {
                    MessageDialog dialog = this.ShowMessageDialog(TermDefinition_ChargeCoinShopView.PurchaseDetailHeader);
                    foreach (var param in paramList)
                    {
                        dialog.ShowSubmessage(param);
                    }
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailGreenGems);
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailRedGems);
                    dialog.ShowSubmessage(TermDefinition_ChargeCoinShopView.PurchaseDetailRelease);
                }

            }).FireAndForget();
        }

        #endregion IDialogUser

        /// <summary>
        /// Completes on the first click of the close button, which the navigator maps to the Close
        /// state; ct cancels the wait.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _closeButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completes on the first click of the mode switch button, which the navigator maps to the
        /// valiant shop state.
        /// </summary>
        public Task AwaitValiant(CancellationToken ct)
        {
            return _modeSwitchButton.Click.ToFirstTask(ct);
        }
    }
}
