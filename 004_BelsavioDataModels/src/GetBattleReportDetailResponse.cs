/*
 * Response wrapping one BattleReportDetail for the record layer, with repository wiring for both
 * master and sync data. The static constructor registers detail at index 0. Each SetRepository
 * call stores the repository in its field and passes it on to Detail, skipping that step when
 * Detail is null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetBattleReportDetailResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public BattleReportDetail Detail { get; set; }

		public GetBattleReportDetailResponse()
		{
		}

		/// <summary>
		/// A null detail leaves Detail null; otherwise the DeepClone result is stored.
		/// </summary>
		public GetBattleReportDetailResponse(BattleReportDetail detail)
		{
			if (detail != null)
				Detail = detail.DeepClone();
		}

		public GetBattleReportDetailResponse(GetBattleReportDetailResponse x)
			: this(x.Detail)
		{
		}
		static GetBattleReportDetailResponse()
		{
			TypeRepository.Register(
				typeof(GetBattleReportDetailResponse),
				new ComplexTypeInfo(
					typeof(GetBattleReportDetailResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(BattleReportDetail), "detail", 0),
					},
					1287073837,
					New));        
		}

		static GetBattleReportDetailResponse New()
		{
			return new GetBattleReportDetailResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Detail;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Detail = (BattleReportDetail)value; break;
			}
		}

		protected MasterRepository _masters;
		/// <summary>
		/// The field is stored first and then forwarded. A Detail assigned afterwards does not
		/// receive this repository unless the call is repeated.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
            if (Detail != null) Detail.SetRepository(repository);
		}
		protected SyncRepository _inventories;
		/// <summary>
		/// Same pattern for the sync repository, kept in _inventories.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
            if (Detail != null) Detail.SetRepository(repository);
		}
	}
}
