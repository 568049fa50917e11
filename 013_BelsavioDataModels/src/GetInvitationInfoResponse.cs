/*
 * Wraps an optional InvitationInfo as a one-field record and registers its layout with
 * TypeRepository, so the serializer can create the struct and read or write it by field index.
 * Index 0 is the only field, and it has no numeric path.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 招待リンク情報取得レスポンス
	/// </summary>
	public partial struct GetInvitationInfoResponse:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// 招待リンク情報(見つからなければ不在)
		/// </summary>
		public InvitationInfo Info { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetInvitationInfoResponse(InvitationInfo info)
		{
			Info = info;
		}

		#region Serialization
		static GetInvitationInfoResponse()
		{
			// The last RecordFieldInfo argument is false here, and index 0 has no case in
			// GetNumber or SetNumber.
			TypeRepository.Register(typeof(GetInvitationInfoResponse),new ComplexTypeInfo(
				typeof(GetInvitationInfoResponse),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(InvitationInfo),"info",0,false),
				},
				1221097635,
				()=>new GetInvitationInfoResponse(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Info;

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
					// The cast accepts null or an InvitationInfo; any other value type throws
					// InvalidCastException.
					Info = (InvitationInfo)value;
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
