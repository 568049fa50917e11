/*
 * Wraps one RankingDetail as a record registered with TypeRepository as "detail" at index 0, the
 * index Get and Set use. The constructor deep-clones the detail. Both a MasterRepository and a
 * SyncRepository can be supplied, and each is stored in its own field and forwarded to the detail,
 * so the detail receives whichever repositories are set while it is present.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetRankingDetailResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public RankingDetail Detail{ get; set;}

		public GetRankingDetailResponse () {}
		/// <summary>
		/// A null detail leaves Detail null, and later SetRepository calls then only store the
		/// repository.
		/// </summary>
		public GetRankingDetailResponse (RankingDetail detail)
		{
			if (detail != null)
			Detail = detail.DeepClone ();
		}
		public GetRankingDetailResponse (GetRankingDetailResponse x)
		: this (x.Detail)
		{}

		static GetRankingDetailResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetRankingDetailResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetRankingDetailResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(RankingDetail), "detail", 0),
				},
				-1085092838,
				New,
				null
			));
		}
		static GetRankingDetailResponse New ()
		{
			return new GetRankingDetailResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Detail;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Detail = (RankingDetail)value; break;
			}
		}
		/// <summary>
		/// A Detail replaced through the property or Set after this call doesn't have this
		/// repository.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Detail != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Detail, repository);
		}
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Detail != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Detail, repository);
		}
	}
}
