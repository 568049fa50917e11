/*
 * Gives one city's view of its soldiers, built on the parent model's repositories, masters and
 * API. Soldier lists come from the offense or defense repository. Training and healing jobs are
 * picked out of the job list. Ability lookups merge the city with the hero's effective abilities,
 * and soldier actions are forwarded to the API. The only state kept here is a lazily built change
 * stream and a tier cache that each login resets.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Belsavio.Models
{
	public class SoldierModel : ChildModelBase
	{
		/// <summary>
		/// Built on first read of Changed and reused, so every subscriber gets the same merged
		/// sequence.
		/// </summary>
		private IObservable<object> _changed;
		/// <summary>
		/// Distinct soldier tiers from the masters, computed on first read and cleared on login.
		/// </summary>
		private IEnumerable<int> _soldierMasterTiers;

		public MasterRepository Masters => Parent.Masters;
		public OffenseSoldierRepository OffenseSoldierRepository => Parent.Repository.OffenseSoldierRepository;
		public DefenseSoldierRepository DefenseSoldierRepository => Parent.Repository.DefenseSoldierRepository;
		public ICurrentRepository CurrentRepository => Parent.Repository.Current;
		public INotifyItemChanged<RecoverableValueSet> ResourceChanged => Parent.Repository.Resources;

		private JobRepository JobRepository => Parent.Repository.JobRepository;
		private CityAbility CityAbility => Parent.Repository.CityAbility;

		/// <summary>
		/// Picks the soldier-creation job that is not for defense soldiers; each match is wrapped
		/// in a JobContentModel.
		/// </summary>
		public InventoryItemHolder<JobContentModel> OffenseSoldierCreationJob => InventoryItemHolder.GetItemHolder(
				JobRepository.Jobs,
				x => x.Discriminator == JobType.SoldierCreation && !x.IsDefenseSoldierJob(),
				j => new JobContentModel(Parent.Jobs, j, true, true)
			);

		public InventoryItemHolder<JobContentModel> DefenseSoldierCreationJob => InventoryItemHolder.GetItemHolder(
				JobRepository.Jobs,
				x => x.Discriminator == JobType.SoldierCreation && x.IsDefenseSoldierJob(),
				j => new JobContentModel(Parent.Jobs, j, true, true)
			);

		public IObservable<object> Changed
		{
			get
			{
				// The five change streams carry different item types, so each is cast to object
				// before merging into one sequence.
				if (_changed == null)
				{
					var repository = Parent.Repository;
					_changed = Observable.Merge(
						repository.Resources.Changed.Select(x => x as object),
						repository.Researches.Changed.Select(x => x as object),
						repository.BuildingOutlines.Changed.Select(x => x as object),
						repository.Jobs.Changed.Select(x => x as object),
						repository.Soldiers.Changed.Select(x => x as object)
					);
				}

				return _changed;
			}
		}

		public InventoryItemHolder<JobContentModel> HealingJob => InventoryItemHolder.GetItemHolder(
				JobRepository.Jobs,
				x => x.Discriminator == JobType.Healing && ((JobHealing)x).HealingType == HealingType.Normal,
				j => new JobContentModel(Parent.Jobs, j, true, true)
			);

		public InventoryItemHolder<JobContentModel> HealingLightModeJob => InventoryItemHolder.GetItemHolder(
				JobRepository.Jobs,
				x => x.Discriminator == JobType.Healing && ((JobHealing)x).HealingType == HealingType.LightMode,
				j => new JobContentModel(Parent.Jobs, j, true, true)
			);

		public InventoryItemHolder<JobContentModel> RepairingJob => InventoryItemHolder.GetItemHolder(
				JobRepository.Jobs,
				x => x.Discriminator == JobType.Healing && ((JobHealing)x).HealingType == HealingType.Normal,
				j => new JobContentModel(Parent.Jobs, j, true, true)
			);

		public InventoryItemHolder<JobContentModel> RepairingLightModeJob => InventoryItemHolder.GetItemHolder(
				JobRepository.Jobs,
				x => x.Discriminator == JobType.Healing && ((JobHealing)x).HealingType == HealingType.LightMode,
				j => new JobContentModel(Parent.Jobs, j, true, true)
			);

		private ISoldierApi Api => Parent.Api;

		/// <summary>
		/// Returns the id of the first job in the response's sync data. It is null when Jobs is
		/// null or empty.
		/// </summary>
		public async Task<int?> CreateSoldier(Soldier soldier, bool instantly)
		{
			var responseBody = await Api.CreateSoldierAsync(soldier, instantly);
			return responseBody.Sync.Jobs?.FirstOrDefault()?.Id;
		}

		public Task DeleteSoldier(Soldier soldier) => Api.DeleteSoldierAsync(soldier);
		public Task HealSoldierAsync(Soldier[] soldiers, bool instantly, bool isLightMode) => Api.HealSoldierAsync(soldiers, instantly, isLightMode);
		public Task GoBackReinforcement(int id) => Api.GoBackReinforcementAsync(id);
		public Task GoBackCrystalCastleReinforcement(int id) => Api.GoBackCrystalCastleReinforcementAsync(id);

		/// <summary>
		/// With includeCreationOrWoundedOrHealing false, the repository's count leaves out soldiers
		/// in training, wounded or healing.
		/// </summary>
		public IEnumerable<Soldier> GetSoldiers(SoldierType type, bool includeCreationOrWoundedOrHealing = false)
		{
			// A type other than Any whose low four bits are all zero uses the defense repository.
			// For example, 16 & 15 = 0 selects defense, while 3 & 15 = 3 selects offense. Any
			// always uses offense.
			var repository = type != SoldierType.Any && ((int)type & 15) == 0 ? DefenseSoldierRepository : OffenseSoldierRepository as SoldierRepositoryBase;
			var soldiers = repository.GetTotalSoldiers(includeCreationOrWoundedOrHealing);

			var filteredSoldiers = type == SoldierType.Any ? soldiers : soldiers.Where(x => x.SoldierMaster.Type == type).ToArray();

			// Sorted by master type, then tier, whether or not the list was filtered.
			return filteredSoldiers.OrderBy(x => x.SoldierMaster.Type).ThenBy(x => x.SoldierMaster.Tier).ToArray();
		}

		/// <summary>
		/// Limits offense soldiers to the defense capacity for the target. Each group is scaled in
		/// proportion and rounded down, then the shortfall is handed out. For example, groups of 7
		/// and 5 (total 12) with capacity 6 scale to 3 and 2, and the one left over goes to the
		/// first group by tier that is still below its own count.
		/// </summary>
		public IEnumerable<Soldier> GetSoldiersInDefense(BattleAggregationTarget target)
		{
			var soldiers = OffenseSoldierRepository.Soldiers.Items.ToArray();

			var quantity = soldiers.GetQuantity();
			if (quantity == 0) return Enumerable.Empty<Soldier>();

			var capacity = ParameterCode.SoldierCapacityInDefense.Ability(AbilityOptionalCode.Battle(target));
			var capacityGain = CityAbility.GetActiveBoostedGainedValue(capacity, true);

			// If the capacity covers every soldier, the original array is returned without copies.
			if (capacityGain >= quantity) return soldiers;

			var results = new List<Soldier>();
			foreach (var soldier in soldiers)
			{
				var expectedQuantity = Math.Floor((double)(soldier.Quantity * capacityGain / quantity));
				// Quantities are changed only on the objects DeepClone returns, after they are
				// linked to the masters.
				var newSoldier = soldier.DeepClone();
				newSoldier.SetRepository(Parent.Masters);
				newSoldier.Quantity = (long)expectedQuantity;

				results.Add(newSoldier);
			}

			var remains = capacityGain - results.GetQuantity();
			if (remains == 0) return results;

			// Leftovers go to lower tiers first, with ties broken by master id. Each group is
			// capped at its original quantity.
			foreach (var soldier in results.OrderBy(x => x.SoldierMaster.Tier).ThenBy(x => x.MasterId))
			{
				var maxQuantity = soldiers.FirstOrDefault(x => x.MasterId == soldier.MasterId).Quantity;
				var quantityInGroup = maxQuantity - soldier.Quantity;

				var reduced = Math.Min(remains, quantityInGroup);

				if (reduced <= 0) continue;

				soldier.Quantity += reduced;
				remains -= reduced;

				if (remains <= 0) break;
			}

			return results;
		}

		/// <summary>
		/// Tags the soldier gain code with the situation, then reads its gain and its boost across
		/// the city and the hero. The two ratios are multiplied and converted back to a gain.
		/// </summary>
		public int GetActiveBoostedGain(ParameterCode code, SoldierType type, AbilitySituationType situationType, bool sum = true)
		{
			var abilityCode = code.Ability(AbilityType.Gain, AbilityOptionalCode.Soldier(type)).GetUntypedCode();
			abilityCode = abilityCode.With(situationType);

			var abilityRepositories = GetAbilityRepositories(situationType);
			var attackRatio = abilityRepositories.Get(abilityCode, AbilityType.Gain, sum).GainToRatio();
			var defenseRatio = abilityRepositories.Get(abilityCode, AbilityType.Boost, sum).GainToRatio();

			return (attackRatio * defenseRatio).RatioToGain();
		}

		/// <summary>
		/// Lazy: the hero is read only when enumeration reaches it. Only hero abilities effective
		/// in the given situation are kept.
		/// </summary>
		private IEnumerable<IAbilityRepository> GetAbilityRepositories(AbilitySituationType situationType)
		{
			yield return CityAbility;

			var hero = Parent.Repository.Hero.Item;
			yield return new FilteredAbilityRepository(hero, a => a.IsEffective(situationType));
		}

		public IEnumerable<int> SoldierMasterTiers => _soldierMasterTiers ?? (_soldierMasterTiers = Masters.Soldiers.Select(x => x.Tier).Distinct().ToArray());
		protected override void OnLoggedIn(GetLoginDataResponse loginData)
		{
			// Clears the cache so the next read of SoldierMasterTiers recomputes from the masters
			// loaded at login.
			_soldierMasterTiers = null;
		}

		/// <summary>
		/// The city's gain of the ability, split by source.
		/// </summary>
		public ItemizedGain GetItemizedGain(AbilityCode code, bool sum) => CityAbility.GetItemizedGain(code, sum);

		/// <summary>
		/// The master of the soldier type's tier, or null.
		/// </summary>
		public SoldierMaster GetSoldierMaster(SoldierType type, int tier) => Masters.Soldiers.FirstOrDefault(x => x.Type == type && x.Tier == tier);

		/// <summary>
		/// The active boosted gain of the code for the soldier type (and tier), from the city and its hero.
		/// </summary>
		public int GetActiveBoostedGain(ParameterCode code, SoldierType type, int tier = 0) => CityAbility.GetActiveBoostedGain(code.Ability(AbilityType.Gain, AbilityOptionalCode.Soldier(type, tier)), true);

		/// <summary>
		/// The soldiers trained in the city's barracks: the offense soldiers.
		/// </summary>
		public SoldierRepositoryBase Repository => OffenseSoldierRepository;

		/// <summary>
		/// The training job of Repository's soldiers.
		/// </summary>
		public InventoryItemHolder<JobContentModel> CreationJob => OffenseSoldierCreationJob;
	}
}
