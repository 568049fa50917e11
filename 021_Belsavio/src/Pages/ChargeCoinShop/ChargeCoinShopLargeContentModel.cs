/*
 * Builds a charge coin shop item that also carries a display copy of its item's rewards, leaving
 * out alliance gifts.
 */
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms.Payment;

namespace Belsavio.Pages.ChargeCoinShop
{
	/// <summary>
	/// 宝箱用のアイテム
	/// </summary>
	public class ChargeCoinShopLargeContentModel : ChargeCoinShopContentModelBase
	{
		public ChargeCoinShopLargeContentModel(PaymentModel model, SkuLineupItem sku, ClientPlatformType clientPlatformType, string currency, bool showAllRewards = false) : base(model, sku, clientPlatformType, currency)
		{
			ShowAllRewards = showAllRewards;
			// Unless showAllRewards is set, only the first three rewards are kept; e.g. five
			// rewards give three entries, each cloned with quantity display mode.
			var rewards = showAllRewards ? Item.RewardsWithoutAllianceGift : Item.RewardsWithoutAllianceGift.Take(3);
			Rewards = rewards.Select(x => x.Clone(false, QuantityDisplayMode.Quantity)).ToArray();
		}

		public RewardPlan[] Rewards { get; private set; }
		public bool ShowAllRewards { get; private set; }
	}
}
