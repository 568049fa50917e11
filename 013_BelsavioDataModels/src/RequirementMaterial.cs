/*
 * Follows the consumable pattern for a material: the held quantity comes from the repository's
 * material inventory, and a shortfall is Buyable only when the material is for sale.
 */
using WelneLio.Inventories;
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    public class RequirementMaterial : Requirement
    {
        public RewardPlanMaterial Material { get; }
        public ShopItem ShopItem => _repository.GetShopItem(Material);
        /// <summary>
        /// Looks the material up by its master id converted to an identity, and counts a missing
        /// repository or item as 0 held.
        /// </summary>
        public long CurrentQuantity => _repository?.Inventories.Materials.GetItem(this.Material.MasterId.ToIdentity())?.AvailableQuantity ?? 0;
        /// <summary>
        /// For example, a required 10 with 4 held leaves 6 lacking.
        /// </summary>
        public long LackedQuantity => Math.Max(Value - CurrentQuantity, 0);
        internal RequirementMaterial(RewardPlanMaterial material)
        {
            Material = material;
        }
        public override long Value => Material.Quantity;
        protected override string GetName(MasterRepository masters) => Material.Name;
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
        {
            // A null argument means Enough; the quantity compared afterwards comes from the
            // injected repository.
            if (repository == null)
                return RequirementSufficiency.Enough;
            if (this.CurrentQuantity >= this.Material.Quantity)
                return RequirementSufficiency.Enough;
            var forSale = this.Material.MaterialMaster.Info.ForSale;
            if (forSale) return RequirementSufficiency.Buyable;
            return RequirementSufficiency.Lack;
        }
    }
}
