#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	#region Achievement
    #region Achievement enum
    /// <summary>
    /// Achievement の列挙型です。
    /// </summary>
    public enum AchievementType
    {
        /// <summary>
        /// Achievement 既定値です。
        /// </summary>
        Ranking = 1,
        /// <summary>
        /// AchievementMemorial 既定値です。
        /// </summary>
        Memorial = 2,
    }
    #endregion

    /// <summary>
    /// データレコード クラスです。
    /// </summary>
	public abstract class Achievement : IRecordAccessor, IRecordNumberAccessor
{

        #region Constructor
        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        public Achievement() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public Achievement(string name, string point, long value)
		{
			Name = name;
			Point = point;
			Value = value;
		}

		/// <summary>
		/// AchievementType 引数の型によって 図鑑の達成状況生成を行います。
		/// </summary>
		/// <param name="disc"></param>
		/// <returns>図鑑の達成状況</returns>
		public static Achievement New(AchievementType disc)
		{
			// Creates the concrete subclass for a discriminator. Any value outside Ranking and
			// Memorial falls back to a ranking record instead of failing.
			switch (disc)
			{
				case AchievementType.Ranking: return new AchievementRanking();
				case AchievementType.Memorial: return new AchievementMemorial();
			}
			return new AchievementRanking();
}
        #endregion

        #region Discriminator
        /// <summary>
        /// 達成状況の種別を取得します。
        /// </summary>
        /// <value></value>
		public virtual AchievementType Discriminator
		{
				// Returns 0, which is not a member of AchievementType; each subclass overrides
				// this with its own kind.
				get { return default(AchievementType); }
		}
        #endregion

        #region Data member
        string _Name;
		string _Point;
		long _Value;
		#endregion

        #region Data contract
        /// <summary>
        /// name の値を取得または設定します。
        /// </summary>
        /// <value>
        /// {0:data_contract}
        /// </value>
		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		/// <summary>
		/// point の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public string Point
		{
			get { return this._Point; }
			set { this._Point = value; }
		}

		/// <summary>
		/// value の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public long Value
		{
			get { return this._Value; }
			set { this._Value = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static Achievement()
			{
				// Registers the shared fields and both subclasses so serialized data can be read
				// as the right subtype. The subclasses register these same three fields at the
				// same ordinals, so the layouts must stay in step.
				TypeRepository.Register(
					typeof(Achievement),
					new MergedBaseTypeInfo(
						typeof(Achievement),
						new [] {
							new RecordFieldInfo(typeof(string), "name", 0, false),
							new RecordFieldInfo(typeof(string), "point", 1, false),
							new RecordFieldInfo(typeof(long), "value", 2, true),
						},
						-1833362556,
						new [] { typeof(AchievementRanking), typeof(AchievementMemorial), },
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
			// This implementation only covers the base fields. Subclasses re-implement the
			// interface, so calls through the interface go to the subclass version.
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
				// Value is the only numeric field; both string fields return default(Number).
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
