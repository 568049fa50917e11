/*
 * Pairs a request carrying an optional GetMastersOption with a response carrying an array of
 * LotteryRewardDisplayMaster records. Each is registered with TypeRepository as a one-field record
 * at index 0. Get and Set move that field as an object. Neither struct has a numeric field, so the
 * number accessors return default(Number) or do nothing. Only the response takes part in
 * repository injection, handing a MasterRepository to its array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 抽選報酬詳細マスタ取得リクエスト
	/// </summary>
	public partial struct GetLotteryRewardDisplayMastersRequest:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// 取得オプション
		/// </summary>
		public GetMastersOption Option { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetLotteryRewardDisplayMastersRequest(GetMastersOption option)
		{
			Option = option;
		}

		#region Serialization
		static GetLotteryRewardDisplayMastersRequest()
		{
			// The last argument is false, as it is for every field here that has no numeric case
			// below.
			TypeRepository.Register(typeof(GetLotteryRewardDisplayMastersRequest),new ComplexTypeInfo(
				typeof(GetLotteryRewardDisplayMastersRequest),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(GetMastersOption),"option",0,false),
				},
				445816097,
				()=>new GetLotteryRewardDisplayMastersRequest(),
				null
			));
		}
		/// <summary>
		/// Reached only through the interface, so the struct is boxed and the caller reads from
		/// that copy.
		/// </summary>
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
	/// 抽選報酬詳細マスタ取得レスポンス
	/// </summary>
	public partial struct GetLotteryRewardDisplayMastersResponse:IRecordAccessor,IRecordNumberAccessor,IDependent<MasterRepository>
	{
		/// <summary>
		/// 抽選報酬詳細マスタ
		/// </summary>
		public LotteryRewardDisplayMaster[] Masters { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetLotteryRewardDisplayMastersResponse(LotteryRewardDisplayMaster[] masters)
		{
			Masters = masters;
		}

		#region Serialization
		/// <summary>
		/// The factory gives a struct whose Masters is null until Set(0, ...) assigns an array.
		/// </summary>
		static GetLotteryRewardDisplayMastersResponse()
		{
			TypeRepository.Register(typeof(GetLotteryRewardDisplayMastersResponse),new ComplexTypeInfo(
				typeof(GetLotteryRewardDisplayMastersResponse),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(LotteryRewardDisplayMaster[]),"masters",0,false),
				},
				2065808283,
				()=>new GetLotteryRewardDisplayMastersResponse(),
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
					// The cast takes null or a LotteryRewardDisplayMaster[]; anything else throws
					// InvalidCastException, and indices other than 0 are ignored.
					Masters = (LotteryRewardDisplayMaster[])value;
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
		#region IRepository
		/// <summary>
		/// A null array is skipped, so masters set after this call do not receive the repository.
		/// </summary>
		unsafe void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Masters!=null)Masters.SetRepository(repository);
		}
		#endregion
	}
}
