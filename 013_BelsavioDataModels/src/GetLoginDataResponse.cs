/*
 * Holds the login-data response: an agreement type, the stronghold grade for world chat, and a
 * SyncResult. A static constructor registers the three fields with TypeRepository. Get and Set
 * reach all three by index, while GetNumber and SetNumber handle only the enum and the integer,
 * converting the enum through int. Repository injection is forwarded to the SyncResult when it is
 * present.
 */
using GeneratedCommon;
using GeneratedCommon.Repository;

using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ログインデータ取得レスポンス
	/// </summary>
	public partial struct GetLoginDataResponse:IRecordAccessor,IRecordNumberAccessor,IDependent<SyncRepository>,IDependent<MasterRepository>,ISyncResultResponse<SyncResult>
	{
		/// <summary>
		/// 同意済みエラーの時のエラーに表示するタイプ
		/// </summary>
		public AgreementType AgreementType { get; set; }

		/// <summary>
		/// ワールドチャットの参加可能な砦の階層
		/// </summary>
		public int StrongholdGradeForWorldChat { get; set; }

		/// <summary>
		/// 再開処理
		/// </summary>
		public SyncResult SyncResult { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetLoginDataResponse(AgreementType agreementType,int strongholdGradeForWorldChat,SyncResult syncResult)
		{
			AgreementType = agreementType;
			StrongholdGradeForWorldChat = strongholdGradeForWorldChat;
			SyncResult = syncResult;
		}

		#region Serialization
		static GetLoginDataResponse()
		{
			// Indices 0 and 1 pass true and are the ones with numeric cases; sync_result at index
			// 2 passes false and is reached only through Get and Set.
			TypeRepository.Register(typeof(GetLoginDataResponse),new ComplexTypeInfo(
				typeof(GetLoginDataResponse),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(AgreementType),"agreement_type",0,true),
					new RecordFieldInfo(typeof(int),"stronghold_grade_for_world_chat",1,true),
					new RecordFieldInfo(typeof(SyncResult),"sync_result",2,false),
				},
				-1984091006,
				()=>new GetLoginDataResponse(),
				null
			));
		}
		unsafe object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return AgreementType;

				case 1:
					return StrongholdGradeForWorldChat;

				case 2:
					return SyncResult;

				default:
					return null;
			}
		}
		unsafe Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					// The enum leaves through an int cast, so Number carries its integer value.
					return (int)AgreementType;

				case 1:
					return StrongholdGradeForWorldChat;

				default:
					return default(Number);
			}
		}
		unsafe void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					AgreementType = (AgreementType)value;
					break;

				case 1:
					StrongholdGradeForWorldChat = (int)value;
					break;

				case 2:
					SyncResult = (SyncResult)value;
					break;

			}
		}
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					// The value goes back through int, so any integer is stored even if
					// AgreementType has no member with that value; for example, 2 becomes
					// (AgreementType)2.
					AgreementType = (AgreementType)(int)value;
					break;

				case 1:
					StrongholdGradeForWorldChat = (int)value;
					break;

			}
		}
		#endregion
		#region ISyncResultResponse, IRepository
		unsafe void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Both repository types go to the same SyncResult, and nothing happens while it is
			// null.
			if(SyncResult!=null)SyncResult.SetRepository(repository);
		}
		unsafe void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(SyncResult!=null)SyncResult.SetRepository(repository);
		}
		#endregion
	}
}
