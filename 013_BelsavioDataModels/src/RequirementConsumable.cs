/*
 * Represents a required quantity of a consumable. The held amount is read from the injected
 * repository, and the result is Enough, Buyable when the shortfall can be bought, or Lack.
 */
using WelneLio.Inventories;
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    public class RequirementConsumable : Requirement
    {
        public RewardPlanConsumable Consumable { get; }
        /// <summary>
        /// Dereferences _repository directly, so it needs an injected repository.
        /// </summary>
        public ShopItem ShopItem => _repository.GetShopItem(Consumable);
        public long CurrentQuantity => _repository?.Consumables.GetConsumable(this.Consumable.MasterId)?.AvailableQuantity ?? 0;
        /// <summary>
        /// For example, a required 5 with 3 held gives 2, and 7 held gives 0 rather than -2.
        /// </summary>
        public long LackedQuantity => Math.Max(Value - CurrentQuantity, 0);
        internal RequirementConsumable(RewardPlanConsumable consumable)
        {
            Consumable = consumable;
        }
        public override long Value => Consumable.Quantity;
        protected override string GetName(MasterRepository masters) => Consumable.Name;
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
        {
            // With no repository passed there is nothing to check against, so the requirement
            // counts as met.
            if (repository == null)
                return RequirementSufficiency.Enough;
            // CurrentQuantity reads the injected repository, not the argument, and is 0 when none
            // is injected or the consumable is not held.
            if (this.CurrentQuantity >= this.Consumable.Quantity)
                return RequirementSufficiency.Enough;
            // A shortfall is Buyable only when the consumable's master marks it for sale.
            var forSale = this.Consumable.ConsumableMaster.Info.ForSale;
            if (forSale) return RequirementSufficiency.Buyable;
            return RequirementSufficiency.Lack;
        }

        /// <summary>
        /// Whether the shop item of the consumable can be bought with the currency now.
        /// </summary>
        public System.Threading.Tasks.Task<bool> CanBuy(ParameterCode costCode, System.Threading.CancellationToken ct) => System.Threading.Tasks.Task.FromResult(ShopItem.GetBuyAbility(costCode) == BuyAbility.Buyable);
    }
}
