/*
 * Holds the result of a march attacking a field boss: the boss instance ID, the boss master ID and
 * the damage dealt by each combat unit. Three fields are registered, the two IDs as numbers at 0
 * and 1 and the damage array at 2, and the index accessors handle exactly those. FieldBossMaster
 * looks up the master through the repository by FieldBossMasterId on every read, so SetRepository
 * must run before it is used. EffectType takes the effect of the first damage entry, or the
 * default when the array is null or empty.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 行軍がフィールドボスへの攻撃としての到着した時の結果を表現するクラスです。
	/// </summary>
	[GeneratedCommonSerialization]
	[ConvertToClass]
	public class MarchArrivalResultAttackFieldBoss : MarchArrivalResult, IMarchArrivalResultAttackFieldBoss, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		/// <summary>レコードの型を判別するためのシリアライズ用フィールドです。</summary>
		[IntDiscriminatorField(DiscriminatorField.NullIfDefault, DefaultIsNull = true)]
		public override MarchArrivalResultType Discriminator { get { return MarchArrivalResultType.AttackFieldBoss; } }

		#region simple プロパティ

		/// <summary>フィールドボスの対象インスタンスIDを取得または設定します。</summary>
		public int FieldBossInstanceId { get; set; }
		/// <summary>フィールドボスの対象マスタIDを取得または設定します。</summary>
		public int FieldBossMasterId { get; set; }

		/// <summary>各戦闘単位の与ダメージを取得または設定します。</summary>
		[ArrayConverter(UseCount = false, Prefix = "", Suffix = "", Separator = "")]
		public LifeDamage[] LifeDamages { get; set; }

		#endregion simple プロパティ 

		/// <summary>初期状態の新規なインスタンスを作成します。</summary>
		public MarchArrivalResultAttackFieldBoss() { /* empty for requres default constructor for generated cs file. */ }
		/// <summary>新規なインスタンスを作成します。</summary>
		/// <param name="fieldBossInstanceId">フィールドボスの対象インスタンスID</param>
		/// <param name="fieldBossMasterId">フィールドボスの対象マスタID</param>
		/// <param name="lifeDamages">各戦闘単位の与ダメージ</param>
		public MarchArrivalResultAttackFieldBoss(
			int fieldBossInstanceId,
			int fieldBossMasterId,
			LifeDamage[] lifeDamages
			)
		{
			// The damage array is kept by reference, not copied.
			this.FieldBossInstanceId = fieldBossInstanceId;
			this.FieldBossMasterId = fieldBossMasterId;
			this.LifeDamages = lifeDamages;
		}

		#region シリアライゼーション用の定義
		static MarchArrivalResultAttackFieldBoss()
		{
			// This registration records discriminator 2 for the class; Discriminator above returns
			// AttackFieldBoss, and New maps that value back to this class.
			TypeRepository.Register(
				type: typeof(MarchArrivalResultAttackFieldBoss),
				info: new MergedChildTypeInfo(
					type: typeof(MarchArrivalResultAttackFieldBoss),
					fields: new RecordFieldInfo[]
					{
						new RecordFieldInfo(type: typeof(int), fieldName: "field_boss_instance_id", serializeIndex: 0, isNumber: true),
						new RecordFieldInfo(type: typeof(int), fieldName: "field_boss_master_id", serializeIndex: 1, isNumber: true),
						new RecordFieldInfo(type: typeof(Belsavio.DataModels.LifeDamage[]), fieldName: "life_damages", serializeIndex: 2, isNumber: false)
					},
					generationId: 57979386,
					factory: () => new Belsavio.DataModels.MarchArrivalResultAttackFieldBoss(),
					discriminator: unchecked((int)2),
					copy: null
				)
			);
		}

		// NOTE: switch文をコンパイラに強制するため、返り値の宣言は object とすること
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.FieldBossInstanceId;
				case 1: return this.FieldBossMasterId;
				case 2: return this.LifeDamages;
			}
			// Indexes outside 0 to 2 give null.
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)this.FieldBossInstanceId;
				case 1: return (GeneratedCommon.Serialization.Number)this.FieldBossMasterId;
			}
			// The damage array at index 2 is not a number field, so it gives the default Number,
			// like any unknown index.
			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.FieldBossInstanceId = (int)value; break;
				case 1: this.FieldBossMasterId = (int)value; break;
				case 2: this.LifeDamages = (Belsavio.DataModels.LifeDamage[])value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: this.FieldBossInstanceId = (int)value; break;
				case 1: this.FieldBossMasterId = (int)value; break;
			}
		}
		#endregion
		#region マスタからの派生プロパティ
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Does the same as the base method. The stored repository is what the FieldBossMaster
			// lookup reads, and it is not passed on to the damage entries.
			_masters = repository;
		}

		#region マスタ派生プロパティのキャッシュ変数

		/// <summary>Gets the <see cref="FieldBossMaster"/>.</summary>
		public FieldBossMaster FieldBossMaster { get { return this.MasterRepository.GetFieldBoss(this.FieldBossMasterId); } }
		#endregion マスタ派生プロパティのキャッシュ変数
		#endregion

		/// <summary>
		/// The effect of the first damage dealt, or the default when none was dealt.
		/// </summary>
		public FieldBossAttackEffect EffectType { get { return LifeDamages == null || LifeDamages.Length == 0 ? default(FieldBossAttackEffect) : LifeDamages[0].EffectType; } }
	}
}
