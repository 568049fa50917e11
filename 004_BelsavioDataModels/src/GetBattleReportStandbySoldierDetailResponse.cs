/*
 * Response carrying one BattleReportStandbySoldierDetail, accessible by index through the record
 * layer and wired to master and sync repositories. The static constructor registers detail at 0
 * for Get and Set. Repositories arrive through the explicit IDependent implementations, which keep
 * a reference and push it on to Detail when one is set.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetBattleReportStandbySoldierDetailResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public BattleReportStandbySoldierDetail Detail { get; set; }

		public GetBattleReportStandbySoldierDetailResponse()
		{
		}

		/// <summary>
		/// Stores the DeepClone result of detail; a null detail leaves Detail unset.
		/// </summary>
		public GetBattleReportStandbySoldierDetailResponse(BattleReportStandbySoldierDetail detail)
		{
			if (detail != null)
				Detail = detail.DeepClone();
		}

		/// <summary>
		/// Passes x.Detail to the cloning constructor; a null x throws NullReferenceException.
		/// </summary>
		public GetBattleReportStandbySoldierDetailResponse(GetBattleReportStandbySoldierDetailResponse x)
			: this(x.Detail)
		{
		}
		static GetBattleReportStandbySoldierDetailResponse()
		{
			TypeRepository.Register(
				typeof(GetBattleReportStandbySoldierDetailResponse),
				new ComplexTypeInfo(
					typeof(GetBattleReportStandbySoldierDetailResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(BattleReportStandbySoldierDetail), "detail", 0),
					},
					713868352,
					New));        
		}

		static GetBattleReportStandbySoldierDetailResponse New()
		{
			return new GetBattleReportStandbySoldierDetailResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Detail;
			}
			return null;
		}

		/// <summary>
		/// Other indices are ignored, and a value of another type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Detail = (BattleReportStandbySoldierDetail)value; break;
			}
		}

		protected MasterRepository _masters;
		/// <summary>
		/// Only the Detail present at call time receives the repository; one assigned later through
		/// Set is not updated.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Detail != null) Detail.SetRepository(repository);
		}
		protected SyncRepository _inventories;
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
            if (Detail != null) Detail.SetRepository(repository);
		}
	}
}
