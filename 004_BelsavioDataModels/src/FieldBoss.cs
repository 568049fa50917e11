/*
 * Holds a field boss's serialized state (id, master id, type, life, position) and works out the
 * energy an attack costs. The cost starts from the boss master's RequiredEnergy and is reduced by
 * the city's active energy-cost ability for that boss's weapon type, boss type and level. It is
 * then divided by the boosted gain ratio. IsAttackAvailableWithEnergyCapacity compares the result
 * with the hero's energy capacity. Both repositories must be set before these members are read.
 * ParameterCodeExtensions supplies the helpers that build the ability codes and indexed values
 * used here.
 */
namespace Belsavio.DataModels
{
	using System;
	using System.Runtime.Serialization;

	using GeneratedCommon;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;

	using WelneLio.Inventories;

	[DataContract, GeneratedCommon.Record]
	public class FieldBoss : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, IIdentifiable
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		#region Map Enemey

		/// <summary>
		/// Part bosses count as unique along with Unique ones.
		/// </summary>
		public bool IsUnique { get { return this.Type == FieldBossType.Unique || this.Type == FieldBossType.Part; } }

		/// <summary>
		/// Reduced cost divided by the gain ratio, truncated toward zero by the int cast. With
		/// RequiredEnergy 100 and an active reduction of 20, the cost is 80; a ratio of 1.25 makes
		/// it 64. A cost already clamped to 0 returns before the gain is looked up.
		/// </summary>
		public int ActualRequiredEnergy
		{
			get
			{
				var requiredEnergy = GetRequiredEnergy();

				if (requiredEnergy == 0)
				{
					return requiredEnergy;
				}

				return (int)(requiredEnergy / GetGainedEnergyCost());
			}
		}

		/// <summary>
		/// Checks against the hero's energy capacity, not current energy. It returns false when
		/// there is no hero.
		/// </summary>
		public bool IsAttackAvailableWithEnergyCapacity
		{
			get
			{
				var hero = _inventories.ValiantRepository.Hero.Item;

				if (hero == null)
				{
					return false;
				}

				return this.ActualRequiredEnergy <= hero.Energy.Capacity;
			}
		}
		
		/// <summary>
		/// Master cost minus the active ability value, clamped so that a reduction larger than the
		/// cost gives 0 rather than a negative number.
		/// </summary>
		int GetRequiredEnergy()
		{
			var value = this.FieldBossMaster.RequiredEnergy - this._inventories.CityAbility.GetActiveValue(this.EnergyCostAbilityCode);
			
			return value > 0 ? value : 0;
		}
		
		double GetGainedEnergyCost()
		{
			return this._inventories.CityAbility.GetActiveBoostedGain(this.EnergyCostAbilityCode).GainToRatio();
		}

		/// <summary>
		/// Value-type ability code for EnergyCost, scoped by the boss's option code. Both the
		/// reduction and the gain are looked up with it.
		/// </summary>
		AbilityCode EnergyCostAbilityCode { get { return ParameterCode.EnergyCost.Ability(this.FieldBossMaster.ToOptionCode()); } }

		#endregion

		/// <summary>
		/// Indexes 0–4 must stay aligned with the static constructor's field table and the Get/Set
		/// switches.
		/// </summary>
		[DataMember(Order = 0), GeneratedCommon.RecordField(0)]
		public int Id { get; set; }

		[DataMember(Order = 1), GeneratedCommon.RecordField(1)]
		public int MasterId { get; set; }

		[DataMember(Order = 2), GeneratedCommon.RecordField(2)]
		public FieldBossType Type { get; set; }

		[DataMember(Order = 3), GeneratedCommon.RecordField(3)]
		public int Life { get; set; }

		[DataMember(Order = 4), GeneratedCommon.RecordField(4)]
		public PositionIndex? ActualPosition { get; set; }

		public FieldBoss()
		{
		}

		public FieldBoss(int id, int masterId, FieldBossType type, int life, PositionIndex? actualPosition)
		{
			this.Id = id;
			this.MasterId = masterId;
			this.Type = type;
			this.Life = life;
			this.ActualPosition = actualPosition;
		}

		public FieldBoss(FieldBoss x)
			: this(x.Id, x.MasterId, x.Type, x.Life, x.ActualPosition)
		{
		}

		static FieldBoss()
		{
			var fields = new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(int), "master_id", 1),
				new RecordFieldInfo(typeof(FieldBossType), "type", 2),
				new RecordFieldInfo(typeof(int), "life", 3),
				new RecordFieldInfo(typeof(PositionIndex?), "actual_position", 4),
			};

			// Registered as a ComplexTypeInfo, unlike the destination and war event classes, which
			// register a MergedChildTypeInfo.
			TypeRepository.Register(typeof(FieldBoss), new ComplexTypeInfo(typeof(FieldBoss), fields, 512756188, New, null));
		}

		static FieldBoss New()
		{
			return new FieldBoss();
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.MasterId;
				case 2: return this.Type;
				case 3: return this.Life;
				case 4: return this.ActualPosition;
				default: return null;
			}
		}

		/// <summary>
		/// An unknown index is ignored. Null for any non-nullable field throws on the unboxing
		/// cast.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.MasterId = (int)value; break;
				case 2: this.Type = (FieldBossType)value; break;
				case 3: this.Life = (int)value; break;
				case 4: this.ActualPosition = (PositionIndex?)value; break;
			}
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
		}

		/// <summary>
		/// Looked up by MasterId on every read, so it needs the master repository to be set first.
		/// </summary>
		public FieldBossMaster FieldBossMaster { get { return this._masters.GetFieldBoss(this.MasterId); } }

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}

		/// <summary>
		/// Exposes the int Id through the Identity conversion for IIdentifiable.
		/// </summary>
		Identity IIdentifiable.Id { get { return (Identity)this.Id; } }
	}

	/// <summary>
	/// Ability overloads without an AbilityType build Value codes. Gain and NewValue wrap a code
	/// and an amount into an AbilityIndexedValue.
	/// </summary>
	public static class ParameterCodeExtensions
	{
		/// <summary>
		/// Combines the master's weapon type, boss type and level into the option code that scopes
		/// abilities to this kind of boss.
		/// </summary>
		public static AbilityOptionalCode ToOptionCode(this FieldBossMaster bossMaster)
		{
			return AbilityOptionalCode.Boss(bossMaster.WeaponType, bossMaster.BossType, bossMaster.Level);
		}

		public static AbilityIndexedValue Gain(this ParameterCode pc, int value)
		{
			return new AbilityIndexedValue(pc.Ability(AbilityType.Gain), value);
		}

		public static AbilityIndexedValue Gain(this ParameterCode pc, AbilityOptionalCode option, int value)
		{
			return new AbilityIndexedValue(pc.Ability(AbilityType.Gain, option), value);
		}

		public static AbilityIndexedValue NewValue(this ParameterCode pc, int value)
		{
			return new AbilityIndexedValue(pc.Ability(AbilityType.Value), value);
		}

		public static ParameterIndexedValue Current(this ParameterCode pc, int value)
		{
			return new ParameterIndexedValue(pc, value);
		}

		/// <summary>
		/// Builds a RecoverableValue for the parameter from the current amount, hourly increment
		/// and capacity.
		/// </summary>
		public static RecoverableValue Current(this ParameterCode pc, int current, int hourlyIncrement, int capacity)
		{
			return new RecoverableValue(pc, current, hourlyIncrement, capacity);
		}
		
		public static AbilityCode Ability(this ParameterCode pc, AbilityOptionalCode option)
		{
			return new AbilityCode(AbilityType.Value, pc, option);
		}

		public static AbilityCode Ability(this ParameterCode pc)
		{
			return new AbilityCode(AbilityType.Value, pc);
		}

		public static AbilityCode Ability(this ParameterCode pc, AbilityType type, AbilityOptionalCode option)
		{
			return new AbilityCode(type, pc, option);
		}

		public static AbilityCode Ability(this ParameterCode pc, AbilityType type)
		{
			return new AbilityCode(type, pc);
		}
	}
}
