/*
 * Is the abstract root of the results a march can produce on arrival: a city attack, a field-boss
 * attack and a dummy field-boss attack. New turns a MarchArrivalResultType into a fresh instance
 * of the matching subclass. The static constructor registers this type as a merged base with no
 * fields of its own and those three child classes. Its index accessors cover no indexes, so a
 * subclass has serialized fields only if it lists the accessor interfaces again with its own
 * switches. The repository given to SetRepository is kept in a protected field for subclasses.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 行軍が到着した時の結果を表現するクラスです。
	/// </summary>
	[GeneratedCommonSerialization]
	[ConvertToClass]
	
	
	public abstract class MarchArrivalResult : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		/// <summary>ダミーかどうかを取得します。</summary>
		public virtual bool IsDummy { get { return false; } }
		/// <summary>レコードの型を判別するためのシリアライズ用フィールドです。</summary>
		[IntDiscriminatorField(DiscriminatorField.NullIfDefault, DefaultIsNull = true)]
		public virtual MarchArrivalResultType Discriminator { get { return default(MarchArrivalResultType); } }

		/// <summary>新規なインスタンスを作成します。<see cref="MarchArrivalResult"/></summary>
		public static MarchArrivalResult New(MarchArrivalResultType disc)
		{
			// Any value not listed falls back to a city-attack result instead of failing.
			switch (disc)
			{
				case MarchArrivalResultType.AttackCity: return new Belsavio.DataModels.MarchArrivalResultAttackCity();
				case MarchArrivalResultType.AttackFieldBoss: return new Belsavio.DataModels.MarchArrivalResultAttackFieldBoss();
				case MarchArrivalResultType.AttackFieldBossDummy: return new Belsavio.DataModels.MarchArrivalResultAttackFieldBossDummy();
				default: return new Belsavio.DataModels.MarchArrivalResultAttackCity();
			}
		}
		#region シリアライゼーション用の定義
		static MarchArrivalResult()
		{
			TypeRepository.Register(
				type: typeof(MarchArrivalResult),
				info: new MergedBaseTypeInfo(
					type: typeof(MarchArrivalResult),
					fields: new RecordFieldInfo[]
					{
					},
					generationId: 1546572631,
					childTypes: new Type[]
					{
						typeof(MarchArrivalResultAttackCity),
						typeof(MarchArrivalResultAttackFieldBoss),
						typeof(MarchArrivalResultAttackFieldBossDummy),
					},
					copy: null
				)
			);
		}

		// NOTE: switch文をコンパイラに強制するため、返り値の宣言は object とすること
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			}
			// With no fields registered, every index gives null here and the default Number in
			// GetNumber, and Set and SetNumber ignore the value.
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
		#region ユーザが編集しうるコード
		protected MasterRepository MasterRepository { get { return _masters; } }

		protected MasterRepository _masters;
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Subclasses that do not list IDependent again, such as the city-attack and dummy
			// results, use this method as it is.
			_masters = repository;
		}
		#endregion

		/// <summary>
		/// The id of what the result belongs to; the server sends none here, so it stays 0.
		/// </summary>
		public int ParentId { get; set; }
	}
}
