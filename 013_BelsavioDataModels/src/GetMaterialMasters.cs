/*
 * Pairs a request carrying an optional GetMastersOption with a response carrying an array of
 * MaterialMaster records. Each is registered with TypeRepository as a one-field record at index 0
 * and read or written through Get and Set. Neither struct has a numeric field. Unlike the other
 * master responses, this one does not implement IDependent<MasterRepository>, so no repository is
 * handed to these masters.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 素材マスタ取得リクエスト
	/// </summary>
	public partial struct GetMaterialMastersRequest:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// 取得オプション
		/// </summary>
		public GetMastersOption Option { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetMaterialMastersRequest(GetMastersOption option)
		{
			Option = option;
		}

		#region Serialization
		static GetMaterialMastersRequest()
		{
			// Index 0 here must agree with the case labels in Get and Set below.
			TypeRepository.Register(typeof(GetMaterialMastersRequest),new ComplexTypeInfo(
				typeof(GetMaterialMastersRequest),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(GetMastersOption),"option",0,false),
				},
				1572677912,
				()=>new GetMaterialMastersRequest(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Option;

				default:
					return null;
			}
		}
		unsafe Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default(Number);
			}
		}
		unsafe void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					// A value of the wrong type throws InvalidCastException, and other indices are
					// silently ignored.
					Option = (GetMastersOption)value;
					break;

			}
		}
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{

			}
		}
		#endregion
	}

	/// <summary>
	/// 素材マスタ取得レスポンス
	/// </summary>
	public partial struct GetMaterialMastersResponse:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// 素材マスタ
		/// </summary>
		public MaterialMaster[] Masters { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetMaterialMastersResponse(MaterialMaster[] masters)
		{
			Masters = masters;
		}

		#region Serialization
		static GetMaterialMastersResponse()
		{
			// The factory gives a struct whose Masters is null until Set(0, ...) assigns an array.
			TypeRepository.Register(typeof(GetMaterialMastersResponse),new ComplexTypeInfo(
				typeof(GetMaterialMastersResponse),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(MaterialMaster[]),"masters",0,false),
				},
				536451407,
				()=>new GetMaterialMastersResponse(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Masters;

				default:
					return null;
			}
		}
		unsafe Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default(Number);
			}
		}
		unsafe void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Masters = (MaterialMaster[])value;
					break;

			}
		}
		/// <summary>
		/// The switch is empty, so a numeric write changes nothing for any index.
		/// </summary>
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{

			}
		}
		#endregion
	}
}
