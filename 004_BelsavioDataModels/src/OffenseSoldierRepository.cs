/*
 * Tracks the offense side of a city's soldiers: it keeps only soldier masters flagged as offense
 * and binds the base repository to the general soldier parameter codes. Boost queries combine city
 * abilities with a given valiant's abilities to get payload and march speed gains. March time
 * comes from grid distance, a terrain rate and the average speed, with extra seconds for Go and
 * Scout marches. Total counts merge idle soldiers with those in operational jobs and in sent
 * reinforcements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class OffenseSoldierRepository : SoldierRepositoryBase
	{
		//	ただし、出撃可能兵士管理などに流用しない
		internal OffenseSoldierRepository(SyncRepository parent) : base(parent) { }

		/// <summary>
		/// A bitwise test, so a master whose Type also carries other flags still passes, as long as
		/// the Offense bit is set.
		/// </summary>
		protected override bool Filter(SoldierMaster master) => (master.Type & SoldierType.Offense) != 0;
		protected override ParameterCode SoldierCreationCost => ParameterCode.SoldierCreationCost;
		protected override ParameterCode SoldierCreationSpeed => ParameterCode.SoldierCreationSpeed;
		protected override ParameterCode SoldierHealingSpeed => ParameterCode.SoldierHealingSpeed;
		protected override ParameterCode SoldierCapacity => ParameterCode.SoldierCapacity;
		protected override ParameterCode SoldierCreationCapacity => ParameterCode.SoldierCreationCapacity;
		protected override ParameterCode SoldierHealingCapacity => ParameterCode.SoldierHealingCapacity;

		public override int CostCut() => CityAbility.GetActiveBoostedGain(ParameterCode.SoldierCost);

		/// <summary>
		/// With isCollection false, both Payload and BattlePayload abilities are queried together;
		/// with true, only Payload is.
		/// </summary>
		public int GetPayloadGain(Valiant valiant, bool isCollection)
		{
			// 資源回収のみの積載量アップは、資源回収編成にしか効果がない
			return isCollection ? CityAbility.Concat(valiant).GetBoostedGain(AbilityCode.Payload)
				: CityAbility.Concat(valiant).GetBoostedGain(new[] { AbilityCode.Payload, AbilityCode.BattlePayload });
		}

		public int GetMarchSpeedGain(Valiant valiant) => CityAbility.Concat(valiant).GetBoostedGain(AbilityCode.MarchSpeed);

		public int GetTotalHourlyOutgo() => GetHourlyOutgo(GetTotalSoldiers());
		public int GetHourlyOutgo(IEnumerable<Soldier> soldiers) => new Troops(soldiers, this).GetHourlyOutgo();

		public IEnumerable<Reinforcement> GetReinforcements(ReinforcementType type) =>
			_parent.Reinforcements.Items.Where(x => x.Discriminator == type);
		/// <summary>
		/// Counts only reinforcements whose Discriminator is Received.
		/// </summary>
		public long ReceivedReinforcementSoldierQuantity => GetReinforcements(ReinforcementType.Received).GetQuantity();

		private double MarchSpeedCellsPerMinutes => _parent.Masters.Operation.MarchSpeedCellsPerMinutes;
		private int AdditionalSecondsByAttackToUser => _parent.Masters.Operation.AdditionalSecondsByAttackToUser;
		private TerrainMaster WorldTerrain => _parent.WorldTerrain;

		/// <summary>
		/// Seconds = distance × terrain rate ÷ (averageSpeed / 60 × cells per minute), truncated to
		/// int. For example, distance 10, rate 1, speed 120 and 1 cell per minute give 10 ÷ 2 = 5
		/// seconds.
		/// </summary>
		public override TimeSpan GetRequiredTime(PositionIndex origin, PositionIndex destination,
			double averageSpeed, MarchType type)
		{
			// 侵攻時と出撃時はゲームの遅延処理時間を加算してあげる。
			switch (type)
			{
				// Go and Scout break out of the switch to the final return, which adds
				// AdditionalSecondsByAttackToUser; all other types return without it.
				case MarchType.Go:
				case MarchType.Scout:
					break;
				default:
					return TimeSpan.FromSeconds((int)((PositionIndex.GetDistance(origin, destination) * WorldTerrain.GetMarchEffectiveRate(origin, destination)) / (averageSpeed / 60 * MarchSpeedCellsPerMinutes)));
			}

			// The int cast truncates the travel time first, so the extra seconds are added to a
			// whole number.
			return TimeSpan.FromSeconds((int)((PositionIndex.GetDistance(origin, destination) * WorldTerrain.GetMarchEffectiveRate(origin, destination)) / (averageSpeed / 60 * MarchSpeedCellsPerMinutes)) + AdditionalSecondsByAttackToUser);
		}

		public bool IntersectsTeleportAreas(PositionIndex origin, PositionIndex destination)
			=> WorldTerrain.Intersects(origin, destination);

		public override IEnumerable<Soldier> GetTotalSoldiers(bool includeCreationOrWoundedOrHealing = false)
		{
			// The flag adds wounded soldiers (any aggregation target) and those still being
			// created to the idle ones.
			var basic = includeCreationOrWoundedOrHealing
				? Soldiers.Items.Concat(GetWoundedSoldiers(true, WoundedSoldiersAggregationTarget.Any))
					.Concat(GetCreatingSoldiers())
				: Soldiers.Items;

			//	作戦中の艦隊と
			var userRepository = _parent.UserRepository;
			var operational = userRepository.GetOperationalJobSoldiers().SelectMany(x => x.Soldiers);

			//	未帰投の出撃中の艦隊
			var shutsugekiChuInCanDelete = _parent.Reinforcements.Items
				.Where(x => x.Discriminator == ReinforcementType.Sent)
				.SelectMany(x => x.Soldiers);

			// ToArray evaluates the deferred queries at once, so the result reflects the
			// repositories' state at call time.
			return basic.Merge(operational.Concat(shutsugekiChuInCanDelete)).ToArray();
		}
	}
}
