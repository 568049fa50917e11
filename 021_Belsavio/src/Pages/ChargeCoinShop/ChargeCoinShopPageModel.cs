/*
 * Drives the charge coin purchase page. The constructor takes the payment model from the group
 * model and creates a lineup loader. On first attach, the page model subscribes to the model's
 * coin balance and payment info, so ChargeCoin and PaymentInfo follow them; the subscriptions go
 * into Disposables and are released on detaching. SetupAsync loads the SKU group lineup and turns
 * it into large or small content models, and RefreshAsync repeats that with the stored payment
 * controller. GetChargeCoinDetailAsync builds the detail response, using the first content entry
 * to decide whether the limit is kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using WelneLio.ComponentModel;
using WelneLio.Inventories;

using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms.Payment;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.ChargeCoinShop
{
    public class ChargeCoinShopPageModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs ChargeCoinProperty = new PropertyChangedEventArgs(nameof(ChargeCoin));
        static readonly PropertyChangedEventArgs ContentsProperty = new PropertyChangedEventArgs(nameof(Contents));

        struct NotifyRecord
        {
            public long ChargeCoin;
            public ChargeCoinShopContentModelBase[] Contents;
        }

        NotifyRecord _value;

        /// <summary>
        /// Supplies the payment model, the config URL and the shop mode.
        /// </summary>
        ChargeCoinShopGroupModel GroupModel { get; set; }

        PaymentInfo _paymentInfo;

        PaymentModel _model = null;
        PaymentController _payment = null;
        ChargeCoinShopLineupLoader _chargeCoinShopLineupLoader = null;

        public ChargeCoinShopPageModel(ChargeCoinShopGroupModel groupModel)
        {
            GroupModel = groupModel;
            _model = GroupModel.PaymentModel;
            _chargeCoinShopLineupLoader = new ChargeCoinShopLineupLoader();
        }

        public long ChargeCoin
        {
            get { return _value.ChargeCoin; }
            set { SetProperty(ref _value.ChargeCoin, value, ChargeCoinProperty); }
        }

        public ChargeCoinShopContentModelBase[] Contents
        {
            get { return _value.Contents; }
            set { SetProperty(ref _value.Contents, value, ContentsProperty); }
        }

        /// <summary>
        /// 生年月日未登録
        /// </summary>
        public bool IsBirthDateUnregistered
        {
            get
            { return PaymentInfo.IsBirthDateUnregistered; }
        }

        /// <summary>
        /// 購入可能残数
        /// </summary>
        public int? RemainingValue
        {
            get
            { return PaymentInfo.RemainingValue; }
        }

        PaymentInfo PaymentInfo
        {
            get { return _paymentInfo; }
            set
            {
                // The dependent notifications are raised only when SetProperty reports an actual
                // change, so the two derived properties refresh together with PaymentInfo.
                if (SetProperty(ref _paymentInfo, value, nameof(PaymentInfo)))
                {
                    OnPropertyChanged(nameof(IsBirthDateUnregistered));
                    OnPropertyChanged(nameof(RemainingValue));
                }
            }
        }

        public String TorvatraChargeUrl
        {
            get
            { return GroupModel.Config.TorvatraChargeUrl; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Disposables.Add(_model.ChargeCoin.SubscribeItemChanged(x => ChargeCoin = x.Value));
            Disposables.Add(_model.PaymentInfo.SubscribeItemChanged(x => PaymentInfo = x));
        }

        /// <summary>
        /// The controller is kept so that RefreshAsync can reload without being given it again;
        /// Contents is assigned inside the OnSuccess continuation.
        /// </summary>
        public Task SetupAsync(PaymentController payment, CancellationToken ct)
        {
            _payment = payment;
            return _chargeCoinShopLineupLoader.GetSkuGroupListAsync(_model, _payment, ct)
                .OnSuccess(x =>
                {
                    Contents = ToContentModels(x).ToArray();
                });
        }

        public Task RefreshAsync(CancellationToken ct)
        {
            return SetupAsync(_payment, ct);
        }

        /// <summary>
        /// Lazily yields one content model per lineup entry in descending SkuGroup.Order, so groups
        /// with Order 3, 1, 2 come out as 3, 2, 1. A recommended group gets the large layout, and a
        /// group whose IsRecommended is false or null gets the small one.
        /// </summary>
        IEnumerable<ChargeCoinShopContentModelBase> ToContentModels(ChargeCoinShopLineupLoader.Lineup lineup)
        {
            var sortedLineup = lineup.SkuLineup.OrderByDescending(x => x.SkuGroup.Order);
            var clientPlatform = GroupModel.PaymentModel.ClientPlatform;

            foreach (var item in sortedLineup)
            {
                if (item.SkuGroup.IsRecommended ?? false)
                {
                    yield return new ChargeCoinShopLargeContentModel(_model, item, clientPlatform, lineup.Currency, false);
                }
                else
                {
                    yield return new ChargeCoinShopSmallContentModel(_model, item, clientPlatform, lineup.Currency);
                }
            }
        }

        /// <summary>
        /// Copies the server's free, paid and detail values into a new response but passes
        /// LimitValue only when the first content entry requires authentication; with no entries
        /// the ?? falls back to true, so the limit is kept.
        /// </summary>
        public Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync()
        {
            return _model.GetChargeCoinDetailAsync()
                .OnSuccess(r =>
                {
                    var first = Contents.FirstOrDefault();
                    var isAuthenticationRequired = first?.IsAuthenticationRequired ?? true;
                    return new GetChargeCoinDetailResponse(
                        r.Free,
                        r.Paid,
                        isAuthenticationRequired ? r.LimitValue : null)
                    {
                        DetailList = r.DetailList,
                        FirstBuyCampaignStatus = r.FirstBuyCampaignStatus,
                    };
                });
        }

        /// <summary>
        /// The shop's mode, as its group was opened.
        /// </summary>
        public ChargeCoinShopGroupModel.Mode Mode => GroupModel.ShopMode;

        /// <summary>
        /// Switches the shop's mode; nothing of it is asked of the server.
        /// </summary>
        public Task SwitchModeAsync(CancellationToken ct)
        {
            // The mode flips on the group model and Mode reads it back from there, so one
            // notification is enough; the returned task is already complete because no
            // asynchronous work is done.
            GroupModel.SwitchMode();
            OnPropertyChanged(nameof(Mode));
            return Task.CompletedTask;
        }
    }
}
