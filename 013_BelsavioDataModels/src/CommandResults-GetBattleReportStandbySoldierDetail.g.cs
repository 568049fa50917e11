using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough BattleReportCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.GetBattleReportStandbySoldierDetail] See Also [GetBattleReportStandbySoldierDetailResponse].
	/// </summary>
	public struct GetBattleReportStandbySoldierDetailResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public BattleReportStandbySoldierDetail Detail
		{
			get;
			set;
		}

		public GetBattleReportStandbySoldierDetailResponse(Belsavio.DataModels.BattleReportStandbySoldierDetail detail)
		{
			this.Detail = detail;
		}

		static GetBattleReportStandbySoldierDetailResponse()
		{
			TypeRepository.Register(typeof(GetBattleReportStandbySoldierDetailResponse), new ComplexTypeInfo(typeof(GetBattleReportStandbySoldierDetailResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.BattleReportStandbySoldierDetail), "detail", 0, false)}, 123520372
			, () => default(GetBattleReportStandbySoldierDetailResponse), null));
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
					this.Detail = (Belsavio.DataModels.BattleReportStandbySoldierDetail)value;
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
