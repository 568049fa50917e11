/*
 * Wraps a ranking event detail as a response record that can hand master and sync repositories
 * down to that detail. The value constructor stores the result of calling DeepClone on the detail,
 * and the copy constructor goes through the same path. Each SetRepository call keeps the
 * repository and forwards it to Detail when Detail is not null. The reflection part registers one
 * field, detail, at index 0, which Get and Set use.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	public partial class GetRankingEventDetailResponse: global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository> {
		/// <summary>
		/// These hold the repositories most recently passed to the matching SetRepository, and
		/// neither is set until that call.
		/// </summary>
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public RankingEventDetail Detail {get; set;}

		public GetRankingEventDetailResponse() { }
		public GetRankingEventDetailResponse(
			Belsavio.DataModels.RankingEventDetail detail) {
			if (detail != null) Detail = detail.DeepClone();
		}
		public GetRankingEventDetailResponse(GetRankingEventDetailResponse x) : this(
			x.Detail) {
		}
		/// <summary>
		/// Forwarding happens only at call time, so a Detail assigned later through the setter or
		/// through Set does not receive this repository.
		/// </summary>
		void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Detail != null) Detail.SetRepository(repository);
		}
		void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
			if (Detail != null) Detail.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetRankingEventDetailResponse : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetRankingEventDetailResponse() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventDetailResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventDetailResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.RankingEventDetail), "detail", 0)
			}, -1498190542, New, null));
		}
		static GetRankingEventDetailResponse New() => new GetRankingEventDetailResponse();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Detail;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Detail = (Belsavio.DataModels.RankingEventDetail) value; break;
			}
			return;
		}
	}
}
