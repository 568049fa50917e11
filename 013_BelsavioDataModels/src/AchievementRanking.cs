/*
 * Ranking variant of Achievement, adding a total rank and a weekly rank to the base name, point
 * and value, and registering as a merged child type with five fields. Ordinals 0–2 repeat the base
 * layout and ordinals 3–4 hold the ranks. The class lists both accessor interfaces again, so the
 * switches here replace the base ones for interface calls and must handle all five ordinals.
 */
#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;




namespace Belsavio.DataModels
{
	#region AchievementRanking
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AchievementRanking : Achievement, IRecordAccessor, IRecordNumberAccessor
{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AchievementRanking() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AchievementRanking(string name, string point, long value, int totalRank, int weeklyRank)
		{
			Name = name;
			Point = point;
			Value = value;
			TotalRank = totalRank;
			WeeklyRank = weeklyRank;
		}
		#endregion

		#region Discriminator
		/// <summary>
		/// 達成状況の種別を取得します。
		/// </summary>
		public override AchievementType Discriminator
		{
			// Matches the 1 passed to MergedChildTypeInfo and the value of
			// AchievementType.Ranking; Achievement.New also falls back to this type for any value
			// it does not recognise.
			get { return AchievementType.Ranking; }
		}
		#endregion

		#region Data member
		int _TotalRank;
		int _WeeklyRank;
		#endregion

		#region Data contract
		/// <summary>
		/// total_rank の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int TotalRank
		{
			get { return this._TotalRank; }
			set { this._TotalRank = value; }
		}

		/// <summary>
		/// weekly_rank の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int WeeklyRank
		{
			get { return this._WeeklyRank; }
			set { this._WeeklyRank = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AchievementRanking()
		{
			// Numeric flags are true for value, total_rank and weekly_rank, which are exactly the
			// ordinals 2–4 that GetNumber and SetNumber handle.
			TypeRepository.Register(
				typeof(AchievementRanking),
				new MergedChildTypeInfo(
					typeof(AchievementRanking),
					new [] {
						new RecordFieldInfo(typeof(string), "name", 0, false),
						new RecordFieldInfo(typeof(string), "point", 1, false),
						new RecordFieldInfo(typeof(long), "value", 2, true),
						new RecordFieldInfo(typeof(int), "total_rank", 3, true),
						new RecordFieldInfo(typeof(int), "weekly_rank", 4, true),
					},
					1930145039,
					() => new AchievementRanking(),
					1,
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
			// Ordinals beyond 4 return null, the same result as a null Name or Point.
			switch (index)
			{
				case 0: return this.Name;
				case 1: return this.Point;
				case 2: return this.Value;
				case 3: return this.TotalRank;
				case 4: return this.WeeklyRank;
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
				case 2: return (Number)this.Value;
				case 3: return (Number)this.TotalRank;
				case 4: return (Number)this.WeeklyRank;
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
				case 2: this.Value = (long)value; break;
				// Ranks unbox as int while value unboxes as long, so a caller must box each one
				// with its own type or the cast throws.
				case 3: this.TotalRank = (int)value; break;
				case 4: this.WeeklyRank = (int)value; break;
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
				// The value converts from Number as long but the ranks convert as int; how an
				// out-of-range Number is handled is left to Number's conversions.
				case 2: this.Value = (long)value; break;
				case 3: this.TotalRank = (int)value; break;
				case 4: this.WeeklyRank = (int)value; break;
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
