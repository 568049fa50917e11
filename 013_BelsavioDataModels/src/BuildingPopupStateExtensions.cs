/*
 * Provides helpers for the hospital popup state: one merges the change streams that can alter the
 * state, and the other decides whether a healing type needs attention.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	internal static class BuildingPopupStateExtensions {
		/// <summary>
		/// Emits a bare null signal, carrying no state, whenever healing jobs, either
		/// wounded-soldier list or the light-mode holder changes.
		/// </summary>
		internal static IObservable<Null> HospitalPopupStateChanged(this SyncRepository inventories) {
			return Observable.Merge(inventories.Jobs.Where(x => x.Discriminator == JobType.Healing).Changed.Select((_) => null as Null), inventories.WoundedSoldiers.Changed.Select((_) => null as Null), inventories.LightModeWoundedSoldiers.Changed.Select((_) => null as Null), inventories.EventRepository.GetWarEventLightModeHolder().Changed.Select((_) => null as Null));
		}

		/// <summary>
		/// Returns true only when wounded soldiers exist for the matching target and relatedJobs
		/// holds no healing job of this type.
		/// </summary>
		internal static bool HasHealingPopupState(this HealingType type, SoldierRepositoryBase repository, INotifyItemChangedInventory<Job> relatedJobs) {
			var target = HealingTypeExtensions.HasFlag(type, HealingType.LightMode) ? WoundedSoldiersAggregationTarget.LightMode : WoundedSoldiersAggregationTarget.Normal;
			if(!repository.HasWoundedSoldier(target)) return false;
			return !relatedJobs.Items.Where(x => x != null && x.Discriminator == JobType.Healing && ((JobHealing)x).HealingType == type).Any();
		}
	}
}
