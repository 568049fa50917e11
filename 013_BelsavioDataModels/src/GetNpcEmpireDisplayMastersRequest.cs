/*
 * Defines the request for NPC empire display masters, which holds an optional GetMastersOption and
 * registers it with TypeRepository as field 0. Get and Set read and write that field by index;
 * numeric access always yields default(Number) or does nothing.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// NPC帝国詳細表示マスタ取得リクエスト
	/// </summary>
	public partial struct GetNpcEmpireDisplayMastersRequest:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// 取得オプション
		/// </summary>
		public GetMastersOption Option { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetNpcEmpireDisplayMastersRequest(GetMastersOption option)
		{
			Option = option;
		}

		#region Serialization
		static GetNpcEmpireDisplayMastersRequest()
		{
			// The factory makes a struct with Option null, which Set(0, ...) later fills.
			TypeRepository.Register(typeof(GetNpcEmpireDisplayMastersRequest),new ComplexTypeInfo(
				typeof(GetNpcEmpireDisplayMastersRequest),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(GetMastersOption),"option",0,false),
				},
				2114803026,
				()=>new GetNpcEmpireDisplayMastersRequest(),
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
					// Throws InvalidCastException for a value that is neither null nor a
					// GetMastersOption.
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

}
