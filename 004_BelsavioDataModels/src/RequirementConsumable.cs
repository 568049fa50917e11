/*
 * Expresses a requirement for a quantity of one consumable and compares it with the player's
 * holdings to classify any shortage.
 */
using System;
using System.Linq;
using GeneratedCommon;

namespace Belsavio.DataModels {
	public class RequirementConsumable :Requirement {
		public RewardPlanConsumable Consumable { get; private set; }
		public ShopItem ShopItem { get { return _repository.GetShopItem(Consumable); } }
		public long CurrentQuantity { get { return _repository?.Consumables.GetConsumable(Consumable.MasterId)?.AvailableQuantity ?? 0; } }
		/// <summary>
		/// Clamped at zero: needing 10 with 3 held gives 7, and with 12 held gives 0.
		/// </summary>
		public long LackedQuantity { get { return Math.Max(Value - CurrentQuantity, 0); } }
		internal RequirementConsumable(RewardPlanConsumable consumable) {
			Consumable = consumable;
		}
		public override long Value { get { return Consumable.Quantity; } }

		protected override string GetName(MasterRepository masters) { return Consumable.Name; }
		internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository) {
			// Without a repository the requirement counts as met. A shortage is Buyable when the
			// consumable is for sale, otherwise Lack.
			if (repository == null) return RequirementSufficiency.Enough;
			var lack = CurrentQuantity < Consumable.Quantity;
			if (!lack) return RequirementSufficiency.Enough;
			var forSale = Consumable.ConsumableMaster.Info.ForSale;
			return forSale ? RequirementSufficiency.Buyable : RequirementSufficiency.Lack;
		}
	}
}
