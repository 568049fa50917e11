/*
 * Loads the coin shop lineup and joins each entry with the store's product data.
 * GetSkuGroupListAsync runs an iterator that fetches the lineup and its products and does a
 * one-time store and game server restore per loader. It keeps only entries whose platform sku id
 * has a matching product and resolves each kept item's price and texts. A fetch that yields no
 * lineup ends with an empty lineup and null products.
 */
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms.Payment;
using GeneratedCommon.Tasks;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

namespace Belsavio.Pages.ChargeCoinShop
{
	public class ChargeCoinShopLineupLoader
	{
		/// <summary>
		/// Set after the first restore attempt whatever its outcome, so later loads by the same
		/// loader skip restoring.
		/// </summary>
		private bool _isRestored = false;

		public struct Lineup
		{
			public Lineup(IEnumerable<SkuLineupItem> skuLineup, IEnumerable<ProductItem> products) : this()
			{
				SkuLineup = skuLineup;
				Products = products;
			}

			public IEnumerable<SkuLineupItem> SkuLineup { get; private set; }
			public IEnumerable<ProductItem> Products { get; private set; }
			public string Currency => Products.FirstOrDefault().currency;
		}

		public Task<Lineup> GetSkuGroupListAsync(PaymentModel model, PaymentController controller, CancellationToken ct, GetSkuLineupOption option = null)
		{
			// The cancellation token goes only to this outer coroutine; the inner fetch coroutines
			// are started without it.
			return TaskHelper.StartCoroutine<Lineup>(
				c => GetSkuGroupListIterator(model, controller, c, option),
				ct
			);
		}

		private IEnumerator GetSkuGroupListIterator(PaymentModel model, PaymentController controller, System.Action<Lineup> setResult, GetSkuLineupOption option)
		{
			var getLineupTask = GetLineupTask(model, controller, option);
			yield return getLineupTask;
			// A null result means the fetch ended without calling its callback, because the lineup
			// was null or empty.
			if (getLineupTask.Result == null)
			{
				setResult(new Lineup(Enumerable.Empty<SkuLineupItem>(), null));
				yield break;
			}

			if (!_isRestored)
			{
				yield return controller.RestoreStoreAsync();
				var restoreTask = controller.RestoreGameServerAsync();
				yield return restoreTask;
				_isRestored = true;
				// A false server result keeps the first fetch; after a refetch, an empty result
				// ends the load the same way as above.
				if (restoreTask.Result)
				{
					// 購入状況を更新するためにリストを再取得。
					getLineupTask = GetLineupTask(model, controller, option);
					yield return getLineupTask;
					if (getLineupTask.Result == null)
					{
						setResult(new Lineup(Enumerable.Empty<SkuLineupItem>(), null));
						yield break;
					}
				}
			}

			var products = getLineupTask.Result.Value.Products.ToArray();
			var lineups = getLineupTask.Result.Value.SkuLineup.ToList();
			// ProductItemの情報をモデルに反映させる
			for (int i = lineups.Count - 1; i >= 0; i--)
			{
				// The loop runs from the end so that removing an entry leaves the indices still to
				// visit unchanged; e.g. with three entries, dropping index 2 leaves 1 and 0 valid.
				var lineup = lineups[i];
				var item = lineup.SkuGroup.Item;
				var platformSkuId = model.GetPlatformSkuId(item);
				// The store product is matched by the platform sku id that the model picks for
				// this item.
				var product = products.FirstOrDefault(x => x.id == platformSkuId);
				if (product.id == null)
				{	// 該当するProductが存在しない時は表示外とする
					lineups.Remove(lineup);
					continue;
				}

				// Kept items take the store's currency, localized texts and price, which the
				// content models read for display.
				item.Resolve(
					product.currency,
					product.localizedDescription,
					product.localizedPrice,
					product.localizedTitle,
					product.price
				);
			}

			setResult(new Lineup(lineups, products));
		}

		private Task<Lineup?> GetLineupTask(PaymentModel model, PaymentController paymentController, GetSkuLineupOption option)
		{
			return TaskHelper.StartCoroutine<Lineup?>(
				c => GetLineupIterator(model, paymentController, c, option)
			);
		}

		private IEnumerator GetLineupIterator(PaymentModel model, PaymentController paymentController, System.Action<Lineup?> callback, GetSkuLineupOption option)
		{
			var getLineupTask = GetSkuLineupAsync(model, option);
			yield return getLineupTask;

			// Returning without calling the callback leaves a result that GetSkuGroupListIterator
			// sees as null.
			if (getLineupTask.Result == null || !getLineupTask.Result.Any())
			{
				yield break;
			}

			var lineup = getLineupTask.Result.ToArray();

			var skuItemMasters = lineup.Select(x => x.SkuGroup.Item);
			// Products are requested only for the main group item of each entry.
			var getProductTask = paymentController.GetProductIdsAsync(skuItemMasters);
			yield return getProductTask;

			callback(new Lineup(lineup, getProductTask.Result.Values.ToArray()));
		}

		private Task<IEnumerable<SkuLineupItem>> GetSkuLineupAsync(PaymentModel model, GetSkuLineupOption option)
		{
			return model.GetSkuLineupAsync(option)
				.OnSuccess(r => r.Items.AsEnumerable());
		}

		/// <summary>
		/// ストアのアイテムリストを事前に取りに行く。端末確認打合せ [#5327 2017/06/19-01]
		/// </summary>
		public void PreloadProducts(PaymentModel model, PaymentController paymentController)
		{
			// 中の処理は @see GetSkuGroupListAsync と同様
			// 結果的にストアのアイテムリストはキャッシュされるので
			// 逆に次回 GetSkuGroupListAsync でもう一度正しく取りに行くのを見越して、ここでは何もしない
			GetLineupTask(model, paymentController, null).ContinueWith(_ => { }).FireAndForget();
		}
	}
}
