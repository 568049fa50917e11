/*
 * Records whether a march's attack on a city succeeded, plus whether the march was a dummy. Only
 * IsVictory is registered for serialization, at index 0 as a number field, so the index accessors
 * read and write that one value. The dummy flag lives in a readonly field that only the
 * two-argument constructor sets, after it first runs the one-argument constructor to set
 * IsVictory.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 行軍が都市攻撃としてゲート等に到着した時の結果を表現するクラスです。
	/// </summary>
	[GeneratedCommonSerialization]
	public class MarchArrivalResultAttackCity : MarchArrivalResult, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		/// <summary>ダミーかどうかを取得します。</summary>
		public override bool IsDummy { get { return _isDummy; } }
		/// <summary>新規なインスタンスを作成します。</summary>
		/// <param name="isVictory">攻撃が成功したかどうか</param>
		/// <param name="isDummy">ダミーかどうか</param>
		public MarchArrivalResultAttackCity(bool isVictory, bool isDummy) : this(isVictory)
		{
			// Runs after this(isVictory) has set IsVictory. Because _isDummy is readonly, this
			// constructor is the only place it can become true.
			_isDummy = isDummy;
		}

		/// <summary>レコードの型を判別するためのシリアライズ用フィールドです。</summary>
		[IntDiscriminatorField(DiscriminatorField.NullIfDefault, DefaultIsNull = true)]
		public override MarchArrivalResultType Discriminator { get { return MarchArrivalResultType.AttackCity; } }

		// NOTE: 親クラスのデザインパターンのPrototypeが実装できなくなるが
		// NOTE: 攻撃隊がダミーかどうかにバリエーションがあるので、どうしてもコンストラクタ引数でダミーとして指定する。
		/// <summary>このインスタンスがダミーかどうか。</summary>
		readonly bool _isDummy = false;

		#region simple プロパティ

		/// <summary>攻撃が成功したかどうかを取得または設定します。</summary>
		public bool IsVictory { get; set; }

		#endregion simple プロパティ 

		/// <summary>初期状態の新規なインスタンスを作成します。</summary>
		public MarchArrivalResultAttackCity() { /* empty for requres default constructor for generated cs file. */ }
		/// <summary>新規なインスタンスを作成します。</summary>
		/// <param name="isVictory">攻撃が成功したかどうか</param>
		public MarchArrivalResultAttackCity(bool isVictory)
		{
			this.IsVictory = isVictory;
		}

		#region シリアライゼーション用の定義
		/// <summary>
		/// The factory uses the parameterless constructor and _isDummy is not among the registered
		/// fields, so an instance built this way reports IsDummy false.
		/// </summary>
		static MarchArrivalResultAttackCity()
		{
			TypeRepository.Register(
				type: typeof(MarchArrivalResultAttackCity),
				info: new MergedChildTypeInfo(
					type: typeof(MarchArrivalResultAttackCity),
					fields: new RecordFieldInfo[]
					{
						new RecordFieldInfo(type: typeof(bool), fieldName: "is_victory", serializeIndex: 0, isNumber: true)
					},
					generationId: -889638150,
					factory: () => new Belsavio.DataModels.MarchArrivalResultAttackCity(),
					discriminator: unchecked((int)1),
					copy: null
				)
			);
		}

		// NOTE: switch文をコンパイラに強制するため、返り値の宣言は object とすること
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.IsVictory;
			}
			// Indexes other than 0 give null here and the default Number in GetNumber, and the
			// setters ignore them.
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)this.IsVictory;
			}
			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.IsVictory = (bool)value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: this.IsVictory = (bool)value; break;
			}
		}
		#endregion
	}
}
