/*
 * Decides whether a healing type should raise a popup: wounded soldiers must exist, and no related
 * healing job of the same type may be running.
 */
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public static class HealingTypeExtensions
	{
		public static bool HasHealingPopupState(this HealingType type, SoldierRepositoryBase repository, INotifyItemChangedInventory<Job> relatedJobs)
		{
			var target = HasFlag(type, HealingType.LightMode) ? WoundedSoldiersAggregationTarget.DefenseSoldierLightMode : WoundedSoldiersAggregationTarget.DefenseSoldier;
			if (repository.HasWoundedSoldier(target) == false) return false;
			
			return relatedJobs.Items.Where(x => x != null && x.Discriminator == JobType.Healing && ((JobHealing)x).HealingType == type).Any() == false;
		}
		
		/// <summary>
		/// True only when every bit of target is set in self.
		/// </summary>
		public static bool HasFlag(this HealingType self, HealingType target)
		{
			return (self & target) == target;
		}
	}
}
