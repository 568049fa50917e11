#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;





namespace Belsavio.DataModels
{
	#region AcquireSmithyInfoCraftedRequest
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AcquireSmithyInfoCraftedRequest : IRecordAccessor, IRecordNumberAccessor
	{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AcquireSmithyInfoCraftedRequest() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AcquireSmithyInfoCraftedRequest(int equipmentId)
		{
			EquipmentId = equipmentId;
		}
		#endregion

		#region Data member
		int _EquipmentId;
		#endregion

		#region Data contract
		/// <summary>
		/// equipment_id の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int EquipmentId
		{
			get { return this._EquipmentId; }
			set { this._EquipmentId = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AcquireSmithyInfoCraftedRequest()
		{
			// The single field sits at ordinal 0; every accessor must use the same ordinal.
			TypeRepository.Register(
				typeof(AcquireSmithyInfoCraftedRequest),
				new ComplexTypeInfo(
					typeof(AcquireSmithyInfoCraftedRequest),
					new [] {
						new RecordFieldInfo(typeof(int), "equipment_id", 0, true),
					},
					-1325930781,
					() => new AcquireSmithyInfoCraftedRequest(),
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
				// Any ordinal other than 0 returns null.
				case 0: return this.EquipmentId;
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
				// EquipmentId is the only field and it is numeric, so both accessor paths reach
				// it.
				case 0: return (Number)this.EquipmentId;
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
				// Other ordinals are silently ignored; a value that is not a boxed int throws on
				// the cast.
				case 0: this.EquipmentId = (int)value; break;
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
				case 0: this.EquipmentId = (int)value; break;
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
