/*
 * Stands in for a field-boss attack result that has no boss master and no damage. Through
 * IMarchArrivalResultAttackFieldBoss both values read as null, so IsAvailable and HasAnyDamages
 * report false for it, and IsDummy is always true. It registers no fields and uses discriminator
 * 3, so all four index accessors do nothing, and it relies on the base class for SetRepository.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 行軍がフィールドボスへの攻撃としての到着した時の結果を表現するクラスです。
	/// </summary>
	[GeneratedCommonSerialization]
	public class MarchArrivalResultAttackFieldBossDummy : MarchArrivalResult, IMarchArrivalResultAttackFieldBoss, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region IMarchArrivalResultAttackFieldBoss

		/// <summary>
		/// These are explicit implementations, so the nulls are seen only through the interface;
		/// the class has no public FieldBossMaster or LifeDamages members.
		/// </summary>
		FieldBossMaster IMarchArrivalResultAttackFieldBoss.FieldBossMaster { get { return null; } }
		LifeDamage[] IMarchArrivalResultAttackFieldBoss.LifeDamages { get { return null; } }

		public override bool IsDummy { get { return true; } }

		#endregion IMarchArrivalResultAttackFieldBoss

		/// <summary>初期状態の新規なインスタンスを作成します。</summary>
		public MarchArrivalResultAttackFieldBossDummy() { /* empty for requres default constructor for generated cs file. */ }

		/// <summary>レコードの型を判別するためのシリアライズ用フィールドです。</summary>
		[IntDiscriminatorField(DiscriminatorField.NullIfDefault, DefaultIsNull = true)]
		public override MarchArrivalResultType Discriminator { get { return MarchArrivalResultType.AttackFieldBossDummy; } }

		#region シリアライゼーション用の定義
		static MarchArrivalResultAttackFieldBossDummy()
		{
			TypeRepository.Register(
				type: typeof(MarchArrivalResultAttackFieldBossDummy),
				info: new MergedChildTypeInfo(
					type: typeof(MarchArrivalResultAttackFieldBossDummy),
					fields: new RecordFieldInfo[]
					{
					},
					generationId: -786643392,
					factory: () => new Belsavio.DataModels.MarchArrivalResultAttackFieldBossDummy(),
					discriminator: unchecked((int)3),
					copy: null
				)
			);
		}

		// NOTE: switch文をコンパイラに強制するため、返り値の宣言は object とすること
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			// No index is handled: Get gives null and GetNumber gives the default Number for every
			// index.
			switch (index)
			{
			}
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
		#endregion
	}
}
