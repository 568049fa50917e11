/*
 * Holds the crystal castle settings as a small master entry, including the Coin cost of a scout
 * and of a rally attack. It registers its six fields so a record reader can build an instance
 * through New and fill it by index through Set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SmallMasterCrystalCastle :
		SmallMaster,
		IRecordAccessor
	{
		/// <summary>
		/// Wraps the flat ScoutCost as a Coin amount, with no grade argument. For example,
		/// ScoutCost 50 gives Coin 50.
		/// </summary>
		public ParameterIndexedValue GetScoutCost()
		{
			return new ParameterIndexedValue(ParameterCode.Coin, ScoutCost);
		}

		public ParameterIndexedValue GetRallyAttackCost()
		{
			return new ParameterIndexedValue(ParameterCode.Coin, RallyAttackCost);
		}

		public override SmallMasterType Discriminator { get { return SmallMasterType.CrystalCastle; } }

		public string Name { get; set; }

		public int ReinforcementSlot { get; set; }

		public int ReinforcementCapacity { get; set; }

		public int ScoutCost { get; set; }

		public int RallyAttackCost { get; set; }

		public SmallMasterCrystalCastle()
		{
		}

		public SmallMasterCrystalCastle(int id, string name, int reinforcementSlot, int reinforcementCapacity, int scoutCost, int rallyAttackCost)
		{
			// Id is inherited from SmallMaster. The other five values are copied as given, with no
			// validation.
			Id = id;
			Name = name;
			ReinforcementSlot = reinforcementSlot;
			ReinforcementCapacity = reinforcementCapacity;
			ScoutCost = scoutCost;
			RallyAttackCost = rallyAttackCost;
		}

		public SmallMasterCrystalCastle(SmallMasterCrystalCastle x)
			: this(x.Id, x.Name, x.ReinforcementSlot, x.ReinforcementCapacity, x.ScoutCost, x.RallyAttackCost)
		{
		}

		static SmallMasterCrystalCastle()
		{
			TypeRepository.Register(typeof(SmallMasterCrystalCastle), new MergedChildTypeInfo(
				typeof(SmallMasterCrystalCastle),
				new[]
				{
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(string), "name", 1),
					new RecordFieldInfo(typeof(int), "reinforcement_slot", 2),
					new RecordFieldInfo(typeof(int), "reinforcement_capacity", 3),
					new RecordFieldInfo(typeof(int), "scout_cost", 4),
					new RecordFieldInfo(typeof(int), "rally_attack_cost", 5),
				},
				-795648050,
				New,
				(int?)12,
				(Func<object, IRecordAccessor>)null));
		}

		private static SmallMasterCrystalCastle New()
		{
			return new SmallMasterCrystalCastle();
		}

		/// <summary>
		/// Indexes 0 to 5 match the registered field order, and any other index gives null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Name;
				case 2: return ReinforcementSlot;
				case 3: return ReinforcementCapacity;
				case 4: return ScoutCost;
				case 5: return RallyAttackCost;
				default: return null;
			}
		}

		/// <summary>
		/// The int fields throw on a null or non-int value. Index 1 accepts null, and unknown
		/// indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Name = (string)value; break;
				case 2: ReinforcementSlot = (int)value; break;
				case 3: ReinforcementCapacity = (int)value; break;
				case 4: ScoutCost = (int)value; break;
				case 5: RallyAttackCost = (int)value; break;
			}
		}
	}
}
