/*
 * Gives the payment screens one entry point. It offers read-only views of the parent's repository
 * (user, charge coins, recommended SKUs, payment info) and thin wrappers over the payment,
 * Torvatra and admin APIs, some of which recast their responses. It also runs a background loop
 * that lives from login to logout. OnLoggedIn creates a fresh cancellation source and starts the
 * hourly recommended-lineup sync, and OnLoggingOut cancels it. The side menu picks from the items
 * that sync keeps current, and AwaitForExpireOrReloadAsync lets a caller wait until that pick goes
 * stale. Buyable valiant ids are gathered from the master templates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;

namespace Belsavio.Models
{
    public partial class PaymentModel : ChildModelBase
    {
        SyncTime SyncTime => Parent.Repository.Time;

        public ClientPlatformType ClientPlatform => Parent.AppInfo.ClientPlatform;

        public int UserId => Parent.Repository.UserRepository.User.Item.Id;

        public string LoginToken => Parent.Login.LoginToken;

        public bool IsLoggedIn => Parent.Login.IsLoggedIn;

        public InventoryItemHolder<ParameterIndexedValue> ChargeCoin => Parent.Repository.Points.ChargeCoinHolder();

        public INotifyItemChangedInventory<RecommendedSkuItem> RecommendedSkuItems => Parent.Repository.RecommendedSkuItems;

        public INotifyItemChangedItem<PaymentInfo> PaymentInfo => Parent.Repository.PaymentInfo;

        /// <summary>
        /// iOS clients get the iOS SKU id; every other platform value falls through to the Android
        /// id.
        /// </summary>
        public string GetPlatformSkuId(SkuItemMaster m)
            => ClientPlatform == ClientPlatformType.Ios
            ? m.IosPlatformSkuId
            : m.AndroidPlatformSkuId ;

        public ValiantRepository ValiantRepository => Parent.Repository.ValiantRepository;

        IPaymentApi Api => Parent.Api;

        ITorvatraPaymentApi TorvatraApi => Parent.Api;

        IAdminToolsApi AdminApi => Parent.Api;

        /// <summary>
        /// The result is recast to the response interface, so this and ForceBuySkuItemAsync hand
        /// callers the same type; the forced variant goes through the admin API with game SKU and
        /// group ids instead of a purchase.
        /// </summary>
        public Task<IBuySkuItemResponse> BuySkuItemAsync(Purchase purchases)
            => Api.BuySkuItemAsync(purchases).OnSuccess(x => (IBuySkuItemResponse)x);

        public Task<GetSkuLineupResponse> GetSkuLineupAsync(GetSkuLineupOption option = null)
            => Api.GetSkuLineupAsync(option);

        public Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync()
            => Api.GetChargeCoinDetailAsync();

        public Task SetBirthDateAsync(int year, int month, int day)
            => Api.SetBirthDateAsync(year: year, month: month, day: day);

        public Task<IBuySkuItemResponse> ForceBuySkuItemAsync(int gameSkuId, int skuGroupId)
            => AdminApi.ForceBuySkuItemAsync(gameSkuId, skuGroupId).OnSuccess(x => (IBuySkuItemResponse)x);

        /// <summary>
        /// Looks up a completed payment by id through the Torvatra API and returns only the SKU
        /// master from its fulfill result.
        /// </summary>
        public Task<SkuItemMaster> GetSkuMasterAsync(string paymentId)
            => TorvatraApi.GetFulfillResultAsync(paymentId).OnSuccess(r => r.SkuItemMaster);

        public Task ExchangeSkuItemAsync(int consumableMasterId, int skuItemExchangeCandidateId)
            => Api.ExchangeSkuItemAsync(consumableMasterId, skuItemExchangeCandidateId);

        /// <summary>
        /// Set on each login and cancelled and cleared on logout; its token is what stops the
        /// recommended-lineup loop.
        /// </summary>
        CancellationTokenSource _loginCts;

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            base.OnLoggedIn(loginData);
            // A new source per login, so a loop from an earlier session, already cancelled, is not
            // revived by this one.
            _loginCts = new CancellationTokenSource();
            IntervalUpdateRecommendedSkuItemsAsync(_loginCts.Token).FireAndForget();
        }

        protected override void OnLoggingOut()
        {
            if (_loginCts is not null)
            {
                _loginCts.Cancel();
                _loginCts = null;
            }
            base.OnLoggingOut();
        }

        async Task IntervalUpdateRecommendedSkuItemsAsync(CancellationToken ct)
        {
            // Random start offset in whole seconds below the one-hour span, so 0 to 3599 s, which
            // keeps clients that log in together from all syncing at the same moment.
            var delay = TimeSpan.FromSeconds(_random.Next((int)UpdateRecommendedSkuItemsSpan.TotalSeconds));
            await Task.Delay(delay, ct);

            // Syncs, then waits a full span; a cancellation during either delay ends the loop
            // because Task.Delay throws when its token is cancelled.
            while (!ct.IsCancellationRequested)
            {
                await Api.SynchronizeRecommendedLineupAsync(ct);

                await Task.Delay(UpdateRecommendedSkuItemsSpan, ct);
            }
        }

        /// <summary>
        /// Last pick from ChooseSkuItemForSideMenu, kept so the side menu can read it again without
        /// redrawing; null before the first call or when nothing was left to pick.
        /// </summary>
        public RecommendedSkuItem ChoosedSkuItemForSideMenu { get; private set; }
        public RecommendedSkuItem ChooseSkuItemForSideMenu()
        {
            ChoosedSkuItemForSideMenu = ChooseRecommendedSkuItem();
            return ChoosedSkuItemForSideMenu;
        }

        /// <summary>
        /// A force-pickup item first, else one drawn by lottery weight; null when none is left.
        /// </summary>
        RecommendedSkuItem ChooseRecommendedSkuItem()
        {
            // Expired groups are dropped before both the force-pickup check and the weight total.
            var items = RecommendedSkuItems.Items.Where(x => !x.SkuGroup.IsExpired).ToArray();
            // Next(sum) yields 0 to sum-1, and 0 when the sum is 0; a missing weight counts as 0.
            var n = _random.Next(items.Sum(x => x.LotteryWeight ?? 0));
            // Example with weights 3 and 5: the sum is 8, so say n = 4; the first item leaves 1
            // and the second leaves -4, so the second is chosen. Zero-weight items are never
            // drawn, so with all weights 0 the result is null unless some item is force-pickup.
            return items.FirstOrDefault(x => x.IsForcePickup ?? false) ?? items.FirstOrDefault(x => (n -= x.LotteryWeight ?? 0) < 0);
        }

        public async Task AwaitForExpireOrReloadAsync(RecommendedSkuItem item, CancellationToken ct)
        {
            // A null or already expired item has no expiry to wait for, so only the cancellation
            // task stands in for it.
            var expired =
                item?.SkuGroup.IsExpired == false
                ? item.AwaitExpiredDateAsync(ct)
                : ct.ToTaskWithCanceled();

            // Any change to the recommended inventory, such as one from the hourly sync, also ends
            // the wait.
            var reloaded = RecommendedSkuItems.Changed.ToFirstTask(ct: ct);

            await Task.WhenAny(expired, reloaded, ct.ToTaskWithCanceled());

            // WhenAny completes normally even when the cancellation task won, so this turns
            // cancellation into an OperationCanceledException for the caller.
            ct.ThrowIfCancellationRequested();
        }

        IEnumerable<BuyableItemId> GetBuyableValiants()
            => Parent.Masters.GetValiantTemplates().SelectMany(FlatMapBuyableValiants);

        /// <summary>
        /// Each template yields its own required item id first, then one per skin template; null
        /// ids are removed.
        /// </summary>
        static IEnumerable<BuyableItemId> FlatMapBuyableValiants(ValiantTemplateMaster t)
            => t.SkinTemplates.EmptyIfNull().Select(x => x.RequiredItemId).Prepend(t.RequiredItemId).Where(x => x != null);

        /// <summary>
        /// Only ids of the SKU-group kind are kept; other kinds of buyable id are skipped.
        /// </summary>
        public IEnumerable<BuyableItemIdSkuGroup> GetBuyableValiantSkuGroups()
            => GetBuyableValiants().OfType<BuyableItemIdSkuGroup>();

        readonly Random _random = new Random();
        static readonly TimeSpan UpdateRecommendedSkuItemsSpan = TimeSpan.FromHours(1);
    }
}
