/*
 * Computes, from a lineup item, everything the exchange confirmation dialog shows. That covers the
 * cost, the held quantity before and after, the SKU items, and the exchange result split into
 * rewards and alliance gifts. Every property is assigned only in the constructor.
 */
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
	public class ChargeCoinShopExchangeConfirmationDialogModel
	{
		public ChargeCoinShopExchangeConfirmationDialogModel(SkuLineupItem lineup)
		{
			this.Lineup = lineup;
			this.ExchangeCost = lineup.SkuGroup.ExchangeCost;
			Belsavio.DataModels.Consumable item = lineup.SkuGroup.ConsumableInventoryItemForExchange.Item;
			// Having no inventory item counts as holding 0.
			this.BeforeQuantity = ((item != null) ? item.Quantity : 0L);
			// Not clamped at zero: holding 3 with a cost of 5 gives -2.
			this.AfterQuantity = this.BeforeQuantity - this.ExchangeCost.Quantity;
			this.SkuItemMasters = lineup.ExchangeSkuItemMasters;
			this.ExchangeResult = lineup.CreateExchangeResultDisplay();
			// ToArray takes a snapshot of each sequence.
			this.Rewards = Enumerable.ToArray<RewardPlan>(this.ExchangeResult.RewardsWithoutAllianceGift);
			this.AllianceGifts = Enumerable.ToArray<RewardPlan>(this.ExchangeResult.AllianceGifts);
		}



		public DataModels.Consumable ExchangeCost { get; private set; }



		public long BeforeQuantity { get; private set; }



		public long AfterQuantity { get; private set; }



		public SkuItemMaster[] SkuItemMasters { get; private set; }



		public RewardPlan[] Rewards { get; private set; }



		public RewardPlan[] AllianceGifts { get; private set; }



		public SkuItemMaster ExchangeResult { get; private set; }



		public SkuLineupItem Lineup { get; private set; }
	}
}
