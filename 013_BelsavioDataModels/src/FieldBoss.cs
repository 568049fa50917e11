/*
 * Models a field boss record and works out how much energy a hero needs to attack it. The
 * requirement starts from the boss master's value and is reduced by the city's flat energy-cost
 * ability for this boss. It is then divided by the boss-specific boosted gain ratio and compared
 * with the hero's energy capacity. The record fields are read and written by index for the
 * serializer, and both repositories must be set before the energy or master members are read. A
 * companion extension class builds ability codes and indexed values from parameter codes.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// フィールドボス。
	/// <para>Name: FieldBosses</para>
	/// </summary>
	public partial class FieldBoss : IIdentifiable
	{
		#region 使い回し用フィールド
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		#endregion
	}
	
	#region Utilities
	public partial class FieldBoss
	{
		/// <summary>
		/// Part bosses count as unique as well.
		/// </summary>
		public bool IsUnique { get { return this.Type == FieldBossType.Unique || this.Type == FieldBossType.Part; } }

		/// <summary>
		///  フィールドボスを攻撃するためのチャージに必要な行動力
		/// 	 ※ダメージを100%増加させた場合、最低どの程度の行動力が必要になるかの計算
		/// </summary>
		public int ActualRequiredEnergy {
			get {
				var req = GetRequiredEnergy();
				// Zero returns before the boost is looked up.
				if (req == 0) return req;
				var cost = GetGainedEnergyCost();
				// The requirement is divided by the boost ratio and truncated, so 100 energy with
				// a ratio of 1.25 gives 80 and with 1.3 gives 76.
				return (int)(req / cost);
			}
		}

		/// <summary>
		/// フィールドボスを攻撃するためのチャージに必要な行動力と、現在所有している行動力上限の比較結果
		/// </summary>
		public bool IsAttackAvailableWithEnergyCapacity {
			get {
				var h = this._inventories.ValiantRepository.Hero.Item;
				// With no hero loaded, an attack is reported as unavailable.
				if (h == null) return false;
				return ActualRequiredEnergy <= h.Energy.Capacity;
			}
		}

		/// <summary>
		/// 純粋に必要な行動力
		/// 	 ※ダメージを全く増加させない場合の行動力が必要。
		/// </summary>
		int GetRequiredEnergy ()
		{
			// Flat reduction from city abilities, clamped at zero: a requirement of 30 with a
			// reduction of 10 gives 20, and with a reduction of 40 gives 0.
			var req = this.FieldBossMaster.RequiredEnergy - this._inventories.CityAbility.GetActiveValue(EnergyCostAbilityCode);
			return req > 0 ? req : 0;
		}

		/// <summary>
		/// 行動力消費量により与えられるダメージ（乗算）
		/// </summary>
		double GetGainedEnergyCost ()
		{
			// Boosted gain for the same boss-specific energy-cost code, turned into a divisor by
			// GainToRatio.
			return this._inventories.CityAbility.GetActiveBoostedGain(EnergyCostAbilityCode).GainToRatio();
		}

		/// <summary>
		/// Built fresh on every read from the boss master's weapon type, boss type and level, using
		/// the Value type and additive aggregation.
		/// </summary>
		AbilityCode EnergyCostAbilityCode { get { return ParameterCode.EnergyCost.Ability(this.FieldBossMaster.ToOptionCode()); } }
		#endregion
	}

	public partial class FieldBoss : IRecordAccessor, IRecordNumberAccessor
	{
		public int Id { get; set; }
		public int MasterId { get; set; }
		public FieldBossType Type { get; set; }
		public int Life { get; set; }
		public PositionIndex? ActualPosition { get; set; }

		public FieldBoss()
		{
		}

		public FieldBoss(int id, int masterId, FieldBossType type, int life, PositionIndex? actualPosition)
		{
			Id = id;
			MasterId = masterId;
			Type = type;
			Life = life;
			ActualPosition = actualPosition;
		}

		static FieldBoss()
		{
			// Index order here must stay in step with the switches below.
			TypeRepository.Register(typeof(FieldBoss), new ComplexTypeInfo(typeof(FieldBoss), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "master_id", 1, true),
				new RecordFieldInfo(typeof(FieldBossType), "type", 2, true),
				new RecordFieldInfo(typeof(int), "life", 3, true),
				new RecordFieldInfo(typeof(PositionIndex?), "actual_position", 4, true),
			}, 2084755559, () => new FieldBoss(), (Func<object, IRecordAccessor>)null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return MasterId;
				case 2: return Type;
				case 3: return Life;
				case 4: return ActualPosition;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)Id;
				case 1: return (Number)MasterId;
				case 2: return (Number)(int)Type;
				case 3: return (Number)Life;
				// A missing position becomes a null int? rather than a number.
				case 4: return (Number)(int?)ActualPosition;
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: MasterId = (int)value; break;
				case 2: Type = (FieldBossType)value; break;
				case 3: Life = (int)value; break;
				case 4: ActualPosition = (PositionIndex?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: MasterId = (int)value; break;
				case 2: Type = (FieldBossType)(int)value; break;
				case 3: Life = (int)value; break;
				// A null numeric value restores a missing position.
				case 4: ActualPosition = (PositionIndex?)(int?)value; break;
			}
		}

		Identity IIdentifiable.Id => this.Id.ToIdentity();
	}

	#region load & save
	public partial class FieldBoss : IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// The sync repository backs CityAbility and the hero lookup used by the energy members.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

		private MasterRepository MasterRepository => this._masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
	}
	#endregion

	#region マスタ取得系
	public partial class FieldBoss
	{
		public FieldBossMaster FieldBossMaster
		{
			// Resolved by MasterId on every read, so EnergyCostAbilityCode and GetRequiredEnergy
			// each look it up again.
			get { return this.MasterRepository.GetFieldBoss(this.MasterId); }
		}
	}
	#endregion

	#region extensions
	public static class ParameterCodeExtensions
	{
		/// <summary>
		/// Weapon type, boss type and level select the boss-specific variant of an ability.
		/// </summary>
		public static AbilityOptionalCode ToOptionCode(this FieldBossMaster bossMaster)
			=> AbilityOptionalCode.Boss(bossMaster.WeaponType, bossMaster.BossType, bossMaster.Level);


		/// <summary>
		/// Pairs the current amount with its hourly recovery and capacity.
		/// </summary>
		public static RecoverableValue Current(this ParameterCode pc, int current, int hourlyIncrement, int capacity) 
			=> new RecoverableValue(pc, current, hourlyIncrement, capacity);

		/// <summary>
		/// Every Ability overload uses additive aggregation, and the overloads without a type use
		/// Value.
		/// </summary>
		public static AbilityCode Ability(this ParameterCode pc, AbilityOptionalCode option)
			=> new AbilityCode(AbilityType.Value, pc, option, AbilityAggregationMode.Add);
		public static AbilityCode Ability(this ParameterCode pc)
			=> new AbilityCode(AbilityType.Value, pc, AbilityAggregationMode.Add);
		public static AbilityCode Ability(this ParameterCode pc, AbilityType type, AbilityOptionalCode option)
			=> new AbilityCode(type, pc, option, AbilityAggregationMode.Add);
		public static AbilityCode Ability(this ParameterCode pc, AbilityType type)
			=> new AbilityCode(type, pc, AbilityAggregationMode.Add);

		/// <summary>
		/// Gain values are wrapped with a Gain-type code, while NewValue uses a Value-type code.
		/// </summary>
		public static AbilityIndexedValue Gain(this ParameterCode pc, int value) 
			=> new AbilityIndexedValue(pc.Ability(AbilityType.Gain), value);
		public static AbilityIndexedValue Gain(this ParameterCode pc, AbilityOptionalCode option, int value)
			=> new AbilityIndexedValue(pc.Ability(AbilityType.Gain, option), value);

		public static AbilityIndexedValue NewValue(this ParameterCode pc, int value) 
			=> new AbilityIndexedValue(pc.Ability(AbilityType.Value), value);

		/// <summary>
		/// Plain parameter value without recovery or capacity.
		/// </summary>
		public static ParameterIndexedValue Current(this ParameterCode pc, int value)
			=> new ParameterIndexedValue(pc, value);
	}
	#endregion
}
