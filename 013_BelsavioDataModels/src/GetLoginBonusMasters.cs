/*
 * Pairs a request carrying an optional GetMastersOption with a response carrying an array of
 * LoginBonusMaster records. Each struct registers its single field with TypeRepository in a static
 * constructor and exposes it as index 0 through Get and Set. Neither has a numeric field, so
 * GetNumber always returns default(Number) and SetNumber does nothing. The response passes a
 * MasterRepository on to its array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ログインボーナスマスタ取得リクエスト
	/// </summary>
	public partial struct GetLoginBonusMastersRequest:IRecordAccessor,IRecordNumberAccessor
	{
		/// <summary>
		/// 取得オプション
		/// </summary>
		public GetMastersOption Option { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetLoginBonusMastersRequest(GetMastersOption option)
		{
			Option = option;
		}

		#region Serialization
		static GetLoginBonusMastersRequest()
		{
			// The factory builds a default struct, so Option stays null until Set(0, ...) assigns
			// it.
			TypeRepository.Register(typeof(GetLoginBonusMastersRequest),new ComplexTypeInfo(
				typeof(GetLoginBonusMastersRequest),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(GetMastersOption),"option",0,false),
				},
				-147977673,
				()=>new GetLoginBonusMastersRequest(),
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
					// Null is accepted and leaves Option null; a value that is not a
					// GetMastersOption throws InvalidCastException.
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
	/// ログインボーナスマスタ取得レスポンス
	/// </summary>
	public partial struct GetLoginBonusMastersResponse:IRecordAccessor,IRecordNumberAccessor,IDependent<MasterRepository>
	{
		/// <summary>
		/// ログインボーナスマスタ
		/// </summary>
		public LoginBonusMaster[] Masters { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		///
		public GetLoginBonusMastersResponse(LoginBonusMaster[] masters)
		{
			Masters = masters;
		}

		#region Serialization
		/// <summary>
		/// Field index 0 in this table is the index that Get and Set switch on below.
		/// </summary>
		static GetLoginBonusMastersResponse()
		{
			TypeRepository.Register(typeof(GetLoginBonusMastersResponse),new ComplexTypeInfo(
				typeof(GetLoginBonusMastersResponse),
				new RecordFieldInfo[]{
					new RecordFieldInfo(typeof(LoginBonusMaster[]),"masters",0,false),
				},
				-377220349,
				()=>new GetLoginBonusMastersResponse(),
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
					Masters = (LoginBonusMaster[])value;
					break;

			}
		}
		/// <summary>
		/// The switch is empty, so a numeric write is ignored for every index.
		/// </summary>
		unsafe void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{

			}
		}
		#endregion
		#region IRepository
		/// <summary>
		/// A null Masters is skipped, so an array assigned after this call never receives the
		/// repository here.
		/// </summary>
		unsafe void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Masters!=null)Masters.SetRepository(repository);
		}
		#endregion
	}
}
