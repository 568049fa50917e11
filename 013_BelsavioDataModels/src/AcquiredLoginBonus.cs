/*
 * Login bonus record keyed by a master id, carrying an index and a date string; the date is kept
 * as text and never parsed here. MasterId serves both as the record's IIdentifiable identity and
 * as the key for LoginBonusMaster. That property resolves the key through the MasterRepository
 * stored by SetRepository, so that call must come before the property is read.
 */
#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

using WelneLio.Inventories;




namespace Belsavio.DataModels
{
	#region AcquiredLoginBonus
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AcquiredLoginBonus : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AcquiredLoginBonus() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AcquiredLoginBonus(int masterId, int index, string date)
		{
			MasterId = masterId;
			Index = index;
			Date = date;
		}
		#endregion

		#region Data member
		int _MasterId;
		int _Index;
		string _Date;
		#endregion

		#region Data contract
		/// <summary>
		/// master_id の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int MasterId
		{
			get { return this._MasterId; }
			set { this._MasterId = value; }
		}

		/// <summary>
		/// index の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int Index
		{
			get { return this._Index; }
			set { this._Index = value; }
		}

		/// <summary>
		/// date の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public string Date
		{
			get { return this._Date; }
			set { this._Date = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AcquiredLoginBonus()
		{
			// master_id and index are flagged numeric and date is not, matching the ordinals 0 and
			// 1 that GetNumber and SetNumber handle.
			TypeRepository.Register(
				typeof(AcquiredLoginBonus),
				new ComplexTypeInfo(
					typeof(AcquiredLoginBonus),
					new [] {
						new RecordFieldInfo(typeof(int), "master_id", 0, true),
						new RecordFieldInfo(typeof(int), "index", 1, true),
						new RecordFieldInfo(typeof(string), "date", 2, false),
					},
					-691237340,
					() => new AcquiredLoginBonus(),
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
				case 0: return this.MasterId;
				case 1: return this.Index;
				// The date is a plain string, so ordinal 2 is reachable only through Get and Set,
				// not through the Number accessors.
				case 2: return this.Date;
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
				case 0: return (Number)this.MasterId;
				case 1: return (Number)this.Index;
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
				// Both int ordinals throw on a null or a boxed long, while Date accepts null.
				case 0: this.MasterId = (int)value; break;
				case 1: this.Index = (int)value; break;
				case 2: this.Date = (string)value; break;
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
				case 0: this.MasterId = (int)value; break;
				case 1: this.Index = (int)value; break;
			}
		}
		#endregion

		#region Identifiable
		Identity IIdentifiable.Id
		{
			// Index plays no part here; records that differ only in Index and Date get their
			// identity from the same MasterId.
			get { return this.MasterId.ToIdentity(); }
		}
		#endregion

		#region Master

		#endregion

		#region Dependent
		protected MasterRepository _masters;

		MasterRepository MasterRepository { get { return this._masters; } }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Nothing is forwarded, since this record holds no child records.
			this._masters = repository;
		}
		#endregion

		#region LoginBonus Masters
		/// <summary>
		/// Login bonus master を取得します。
		/// </summary>
		/// <returns></returns>
		public LoginBonusMaster LoginBonusMaster
		{
			get
			{
				// _masters is null until SetRepository runs. The lookup key is MasterId, the same
				// value used for the identity.
				return this.MasterRepository.GetLoginBonus(this.MasterId);
			}
		}
		#endregion

		#region Extension

		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
