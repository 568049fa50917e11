/*
 * Memorial variant of Achievement. It adds no fields of its own, reports AchievementType.Memorial
 * as its discriminator, and registers as a merged child type whose field list repeats the base's
 * name, point and value at ordinals 0–2. The class lists IRecordAccessor and IRecordNumberAccessor
 * again, so interface calls on an instance reach the implementations here rather than those in
 * Achievement, and these switches must keep covering every base field.
 */
#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;




namespace Belsavio.DataModels
{
	#region AchievementMemorial
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AchievementMemorial : Achievement, IRecordAccessor, IRecordNumberAccessor
{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AchievementMemorial() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AchievementMemorial(string name, string point, long value)
		{
			Name = name;
			Point = point;
			Value = value;
		}
		#endregion

		#region Discriminator
		/// <summary>
		/// 達成状況の種別を取得します。
		/// </summary>
		public override AchievementType Discriminator
		{
			// Must agree with the 2 given to MergedChildTypeInfo below, which equals
			// AchievementType.Memorial.
			get { return AchievementType.Memorial; }
		}
		#endregion

		#region Data member
		#endregion

		#region Data contract
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AchievementMemorial()
		{
			// Only the value field is flagged numeric, matching GetNumber and SetNumber, which
			// handle ordinal 2 alone.
			TypeRepository.Register(
				typeof(AchievementMemorial),
				new MergedChildTypeInfo(
					typeof(AchievementMemorial),
					new [] {
						new RecordFieldInfo(typeof(string), "name", 0, false),
						new RecordFieldInfo(typeof(string), "point", 1, false),
						new RecordFieldInfo(typeof(long), "value", 2, true),
					},
					-545592662,
					() => new AchievementMemorial(),
					2,
					null)
			);
		}

		/// <summary>
		/// プロパティの値です。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <returns></returns>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Name;
				case 1: return this.Point;
				case 2: return this.Value;
			}
			return null;
		}

		/// <summary>
		/// プロパティの値です。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <returns></returns>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				// Only value is numeric; any other ordinal, including the two string fields,
				// yields default(Number).
				case 2: return (Number)this.Value;
			}
			return default(Number);
		}

		/// <summary>
		/// プロパティに値を設定します。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <param name="value">プロパティに設定する値</param>
		/// <returns></returns>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Name = (string)value; break;
				case 1: this.Point = (string)value; break;
				// The value must be a boxed long; a boxed int or a null here throws on unboxing.
				case 2: this.Value = (long)value; break;
			}
		}

		/// <summary>
		/// プロパティに値を設定します。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <param name="value">プロパティに設定する値</param>
		/// <returns></returns>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 2: this.Value = (long)value; break;
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
