using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough BattleReportCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.GetBattleReportDetail] See Also [GetBattleReportDetailResponse].
	/// </summary>
	public struct GetBattleReportDetailResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public BattleReportDetail Detail
		{
			get;
			set;
		}

		public GetBattleReportDetailResponse(Belsavio.DataModels.BattleReportDetail detail)
		{
			this.Detail = detail;
		}

		static GetBattleReportDetailResponse()
		{
			TypeRepository.Register(typeof(GetBattleReportDetailResponse), new ComplexTypeInfo(typeof(GetBattleReportDetailResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.BattleReportDetail), "detail", 0, false)}, 593937780
			, () => default(GetBattleReportDetailResponse), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Detail;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.Detail = (Belsavio.DataModels.BattleReportDetail)value;
					break;
				default:
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				default:
					break;
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if(this.Detail != null) this.Detail.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(this.Detail != null) this.Detail.SetRepository(repository);
		}
	}
}
