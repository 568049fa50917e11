/*
 * Request record with an equipment id and an optional candidate id, both registered as numeric
 * fields at ordinals 0 and 1. The object accessors and the Number accessors each map the same two
 * ordinals, so the serializer can read or write either field through either path. Ordinals outside
 * 0–1 read as null or default(Number) and are ignored on write.
 */
#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;






namespace Belsavio.DataModels
{
	#region AcquireSmithyInfoInstanceAbilityRedrawRequest
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AcquireSmithyInfoInstanceAbilityRedrawRequest : IRecordAccessor, IRecordNumberAccessor
	{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AcquireSmithyInfoInstanceAbilityRedrawRequest() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AcquireSmithyInfoInstanceAbilityRedrawRequest(int equipmentId, int? instanceAbilityCandidateId)
		{
			EquipmentId = equipmentId;
			InstanceAbilityCandidateId = instanceAbilityCandidateId;
		}
		#endregion

		#region Data member
		int _EquipmentId;
		int? _InstanceAbilityCandidateId;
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

		/// <summary>
		/// instance_ability_candidate_id の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int? InstanceAbilityCandidateId
		{
			get { return this._InstanceAbilityCandidateId; }
			set { this._InstanceAbilityCandidateId = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AcquireSmithyInfoInstanceAbilityRedrawRequest()
		{
			// Both flags are true, so both ordinals appear in GetNumber and SetNumber as well as
			// in Get and Set.
			TypeRepository.Register(
				typeof(AcquireSmithyInfoInstanceAbilityRedrawRequest),
				new ComplexTypeInfo(
					typeof(AcquireSmithyInfoInstanceAbilityRedrawRequest),
					new [] {
						new RecordFieldInfo(typeof(int), "equipment_id", 0, true),
						new RecordFieldInfo(typeof(int?), "instance_ability_candidate_id", 1, true),
					},
					-1341659565,
					() => new AcquireSmithyInfoInstanceAbilityRedrawRequest(),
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
				case 0: return this.EquipmentId;
				// A missing candidate id boxes to null, the same result as an unknown ordinal.
				case 1: return this.InstanceAbilityCandidateId;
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
				case 0: return (Number)this.EquipmentId;
				// The nullable id goes through Number's explicit conversion, so the result for a
				// null id depends on that conversion.
				case 1: return (Number)this.InstanceAbilityCandidateId;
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
				// Unboxing to int throws on null or on any other boxed type, whereas ordinal 1
				// accepts either a null or a boxed int.
				case 0: this.EquipmentId = (int)value; break;
				case 1: this.InstanceAbilityCandidateId = (int?)value; break;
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
				// Converts back to int? so the candidate id can come from a Number the same way as
				// the equipment id.
				case 1: this.InstanceAbilityCandidateId = (int?)value; break;
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
