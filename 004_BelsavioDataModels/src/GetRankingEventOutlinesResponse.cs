/*
 * Holds an array of sync differences over ranking event outlines and reports it as sync difference
 * output. Construction calls DeepClone on each element and collects the results into a new array.
 * The SetRepository pair stores the repository and forwards it to the whole array. Items exposes
 * the array under one named entry. The reflection part registers the array as field
 * ranking_event_outlines at index 0 for Get and Set.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	public partial class GetRankingEventOutlinesResponse: global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public SyncDifference<RankingEventOutline>[] RankingEventOutlines {get; set;}

		public GetRankingEventOutlinesResponse() { }
		public GetRankingEventOutlinesResponse(
			System.Collections.Generic.IEnumerable<Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RankingEventOutline>> rankingEventOutlines) {
			// A null sequence leaves the property null rather than setting an empty array. An
			// empty sequence gives an empty array, and ToArray enumerates the source once.
			if (rankingEventOutlines != null) RankingEventOutlines = rankingEventOutlines.Select(a => a.DeepClone()).ToArray();
		}
		public GetRankingEventOutlinesResponse(GetRankingEventOutlinesResponse x) : this(
			x.RankingEventOutlines) {
		}
		void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			// Arrays have no instance SetRepository, so this call resolves to an extension method.
			// It is skipped when the array is null.
			if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
		}
		void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
			if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
		}
		/// <summary>
		/// Lazily yields at most one item, named RankingEventOutlines and carrying the whole array.
		/// A null array yields nothing, and the null check runs only when the sequence is
		/// enumerated.
		/// </summary>
		IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items {
			get {
				if (RankingEventOutlines != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("RankingEventOutlines", RankingEventOutlines);
			}
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetRankingEventOutlinesResponse : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetRankingEventOutlinesResponse() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventOutlinesResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventOutlinesResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RankingEventOutline>[]), "ranking_event_outlines", 0)
			}, -1998720173, New, null));
		}
		static GetRankingEventOutlinesResponse New() => new GetRankingEventOutlinesResponse();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return RankingEventOutlines;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: RankingEventOutlines = (Belsavio.DataModels.SyncDifference<Belsavio.DataModels.RankingEventOutline>[]) value; break;
			}
			return;
		}
	}
}
