/*
 * Keeps the point-shop item list and rotation banners in memory, loaded through the parent's API.
 * InitializeAsync loads the items first and then the banners, marking every banner as read before
 * storing them. GetItemsAsync keeps only items whose period is open (or unset) and that have at
 * least one price. It then arms one reload for when the earliest expiry date passes, and the
 * shared _cts cancels any reload armed earlier. A purchase updates the stored item, or removes and
 * re-adds it when the returned quantity is zero, and then queues a purchase notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;
using WelneLio.Inventories;

namespace Belsavio.Models.Children
{
	public class PointShopModel : ChildModelBase
	{
		#region Properties

		private IPointShopApi Api => Parent.Api;

		// 交換所アイテム
		private DictionaryInventory<PointShopItem> _items = new DictionaryInventory<PointShopItem>(true);
		public INotifyItemChangedInventory<PointShopItem> Items => _items;

		// バナー
		public IEnumerable<RotationBanner> Banners { get; private set; } = Enumerable.Empty<RotationBanner>();

		#endregion

		#region Methods

		private CancellationTokenSource _cts;


		private async Task<GetPointShopItemsResponse> GetPointShopItemAsync(CancellationToken ct)
		{
			var result = await Api.GetPointShopItemsAsync(ct);
			// Checked after the await so a call cancelled while in flight throws rather than
			// handing back a result the caller no longer wants.
			ct.ThrowIfCancellationRequested();
			return result;
		}

		private async Task<GetPointShopRotationBannersResponse> GetPointShopRotationBannersAsync(CancellationToken ct)
		{
			var result = await Api.GetPointShopRotationBannersAsync(ct);
			ct.ThrowIfCancellationRequested();
			return result;
		}

		// 交換所商品を購入する
		public async Task BuyPointShopItemsAsync(PointShopItem pointShopItem, int quantity)
		{
			// 交換所商品を購入する
			var result = await Api.BuyPointShopItemsAsync(pointShopItem.MasterId, quantity: quantity);
			// A zero quantity goes through remove-then-add instead of Update, so the inventory
			// replaces the entry completely.
			if (result.Item.Quantity == 0)
			{
				// アイテムを変更する (削除して追加し直す)
				_items.Remove(result.Item.MasterId.ToIdentity());
				_items.Add(result.Item);
			}
			else
			{
				// アイテムを更新する
				_items.Update(result.Item);
			}

			// Queued only after the inventory changes, using the item and quantity the caller
			// passed rather than the server's result.
			Notification.Enqueue(new NotificationBuyPointShopItem(pointShopItem, quantity));
		}

		public async Task InitializeAsync(CancellationToken ct)
		{
			await GetItemsAsync(ct);

			// バナーも取得する
			var result = await GetPointShopRotationBannersAsync(ct);
			foreach (var banner in result.Banners)
				banner.IsRead = true;

			Banners = result.Banners;
		}
		#endregion

		#region Others

		// 交換所商品の一覧を取得する
		private async Task GetItemsAsync(CancellationToken ct)
		{
			// 交換所商品一覧を取得する
			var ret = await GetPointShopItemAsync(ct);

			// (指定期間に含まれるもの以外と、交換できないものは除く)
			_items.Reset(ret.Items
				.Where(x => x.Info.Period?.IsAvailable() ?? true)
				.Where(x => x.Info.ActualPrices.Any()));

			// 有効期限の破棄
			if (_cts != null) _cts.Cancel();
			// Each reload replaces the source, so only the most recent list's expiry timer can
			// trigger a refresh.
			_cts = ct.ToCancellationTokenSourceOneWay();

			var expiredInfo = _items.Items.Select(x => x.Info).GetEarliest();
			if (expiredInfo != null)
			{
				// When the earliest item expires, the whole list is fetched again with the
				// original token, which arms the next timer in turn.
				expiredInfo.AwaitExpiredDate(_cts.Token)
					.OnSuccessWithTask(() => GetItemsAsync(ct))
					.FireAndForget();
			}
		}

		#endregion
	}
}
