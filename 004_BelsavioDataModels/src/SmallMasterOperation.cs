/*
 * Holds the march and rally settings for field operations as a small master entry: march counts
 * and speed, the distance limit, per-grade scout and rally costs, and rally preparation durations.
 * The static constructor registers thirteen fields whose indexes match the Get and Set switches.
 * New supplies the blank instance that Set then fills. The cost methods and IsTooFarToMarch read
 * the loaded values directly, so both cost arrays must be loaded before either cost method is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SmallMasterOperation :
		SmallMaster,
		IRecordAccessor
	{
		/// <summary>
		/// grade is used as a zero-based array index, not matched against a grade field. With
		/// ScoutCosts {10, 20, 30}, grade 1 gives Coin 20 and grade 3 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public ParameterIndexedValue GetScoutCost(int grade)
		{
			return new ParameterIndexedValue(ParameterCode.Coin, ScoutCosts[grade]);
		}

		/// <summary>
		/// Uses the same indexing as GetScoutCost, but over RallyAttackCosts. A null array throws
		/// NullReferenceException.
		/// </summary>
		public ParameterIndexedValue GetRallyAttackCost(int grade)
		{
			return new ParameterIndexedValue(ParameterCode.Coin, RallyAttackCosts[grade]);
		}

		public override SmallMasterType Discriminator { get { return SmallMasterType.Operation; } }

		/// <summary>
		/// Truncates distance toward zero before comparing. With MaxMarchDistance 10, a distance of
		/// 10.9 becomes 10 and is allowed, while 11.0 is too far.
		/// </summary>
		public bool IsTooFarToMarch(double distance)
		{
			return (int)distance > MaxMarchDistance;
		}

		public int BasicMarchCount { get; set; }

		public double MarchSpeedCellsPerMinutes { get; set; }

		public int BasicReinforcementCount { get; set; }

		public int BasicRallyAttackCount { get; set; }

		public int MaxMarchDistance { get; set; }

		public int[] ScoutCosts { get; set; }

		public int[] RallyAttackCosts { get; set; }

		public int ScoutSpeed { get; set; }

		public int ChargeCoinPayloadCoefficient { get; set; }

		public int TeleportAreaResistance { get; set; }

		public int AdditionalSecondsByAttackToUser { get; set; }

		public RallyPreparationDurationMaster[] RallyPreparationDurationMasters { get; set; }

		public SmallMasterOperation()
		{
		}

		/// <summary>
		/// The cost arrays are copied with ToArray and each rally preparation master is
		/// deep-cloned, so the caller's collections can change afterwards without affecting this
		/// instance. Null inputs leave those properties null.
		/// </summary>
		public SmallMasterOperation(int id, int basicMarchCount, double marchSpeedCellsPerMinutes, int basicReinforcementCount, int basicRallyAttackCount, int maxMarchDistance, IEnumerable<int> scoutCosts, IEnumerable<int> rallyAttackCosts, int scoutSpeed, int chargeCoinPayloadCoefficient, int teleportAreaResistance, int additionalSecondsByAttackToUser, IEnumerable<RallyPreparationDurationMaster> rallyPreparationDurationMasters)
		{
			Id = id;
			BasicMarchCount = basicMarchCount;
			MarchSpeedCellsPerMinutes = marchSpeedCellsPerMinutes;
			BasicReinforcementCount = basicReinforcementCount;
			BasicRallyAttackCount = basicRallyAttackCount;
			MaxMarchDistance = maxMarchDistance;
			if (scoutCosts != null) ScoutCosts = scoutCosts.ToArray();
			if (rallyAttackCosts != null) RallyAttackCosts = rallyAttackCosts.ToArray();
			ScoutSpeed = scoutSpeed;
			ChargeCoinPayloadCoefficient = chargeCoinPayloadCoefficient;
			TeleportAreaResistance = teleportAreaResistance;
			AdditionalSecondsByAttackToUser = additionalSecondsByAttackToUser;
			if (rallyPreparationDurationMasters != null) RallyPreparationDurationMasters = rallyPreparationDurationMasters.Select(a => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// Reuses the main constructor, so the copy gets new arrays instead of sharing those of x.
		/// </summary>
		public SmallMasterOperation(SmallMasterOperation x)
			: this(x.Id, x.BasicMarchCount, x.MarchSpeedCellsPerMinutes, x.BasicReinforcementCount, x.BasicRallyAttackCount, x.MaxMarchDistance, x.ScoutCosts, x.RallyAttackCosts, x.ScoutSpeed, x.ChargeCoinPayloadCoefficient, x.TeleportAreaResistance, x.AdditionalSecondsByAttackToUser, x.RallyPreparationDurationMasters)
		{
		}

		static SmallMasterOperation()
		{
			// Get and Set route index 9 to ChargeCoinPayloadCoefficient even though the record
			// name registered here differs from the property name. When editing, keep the indexes
			// aligned across all three places.
			TypeRepository.Register(typeof(SmallMasterOperation), new MergedChildTypeInfo(
				typeof(SmallMasterOperation),
				new[]
				{
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(int), "basic_march_count", 1),
					new RecordFieldInfo(typeof(double), "march_speed_cells_per_minutes", 2),
					new RecordFieldInfo(typeof(int), "basic_reinforcement_count", 3),
					new RecordFieldInfo(typeof(int), "basic_rally_attack_count", 4),
					new RecordFieldInfo(typeof(int), "max_march_distance", 5),
					new RecordFieldInfo(typeof(int[]), "scout_costs", 6),
					new RecordFieldInfo(typeof(int[]), "rally_attack_costs", 7),
					new RecordFieldInfo(typeof(int), "scout_speed", 8),
					new RecordFieldInfo(typeof(int), "gold_collection_coefficient", 9),
					new RecordFieldInfo(typeof(int), "teleport_area_resistance", 10),
					new RecordFieldInfo(typeof(int), "additional_seconds_by_attack_to_user", 11),
					new RecordFieldInfo(typeof(RallyPreparationDurationMaster[]), "rally_preparation_duration_masters", 12),
				},
				-1770009573,
				New,
				(int?)9,
				(Func<object, IRecordAccessor>)null));
		}

		private static SmallMasterOperation New()
		{
			return new SmallMasterOperation();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return BasicMarchCount;
				case 2: return MarchSpeedCellsPerMinutes;
				case 3: return BasicReinforcementCount;
				case 4: return BasicRallyAttackCount;
				case 5: return MaxMarchDistance;
				case 6: return ScoutCosts;
				case 7: return RallyAttackCosts;
				case 8: return ScoutSpeed;
				case 9: return ChargeCoinPayloadCoefficient;
				case 10: return TeleportAreaResistance;
				case 11: return AdditionalSecondsByAttackToUser;
				case 12: return RallyPreparationDurationMasters;
				default: return null;
			}
		}

		/// <summary>
		/// Unlike the constructor, this stores arrays as given without copying them. Unboxing null
		/// throws for the int and double fields, and unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: BasicMarchCount = (int)value; break;
				case 2: MarchSpeedCellsPerMinutes = (double)value; break;
				case 3: BasicReinforcementCount = (int)value; break;
				case 4: BasicRallyAttackCount = (int)value; break;
				case 5: MaxMarchDistance = (int)value; break;
				case 6: ScoutCosts = (int[])value; break;
				case 7: RallyAttackCosts = (int[])value; break;
				case 8: ScoutSpeed = (int)value; break;
				case 9: ChargeCoinPayloadCoefficient = (int)value; break;
				case 10: TeleportAreaResistance = (int)value; break;
				case 11: AdditionalSecondsByAttackToUser = (int)value; break;
				case 12: RallyPreparationDurationMasters = (RallyPreparationDurationMaster[])value; break;
			}
		}
	}
}
