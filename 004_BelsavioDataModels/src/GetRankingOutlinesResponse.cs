/*
 * Returns an array of ranking outlines as a response record that can pass master and sync
 * repositories to every outline. The value constructor builds a new array from DeepClone of each
 * element, and the copy constructor reuses that constructor, so a copy gets its own array. Each
 * SetRepository stores the repository and forwards it through the array's SetRepository extension.
 * The field outlines is registered at index 0 for Get and Set.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	public partial class GetRankingOutlinesResponse: global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository> {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public RankingOutline[] Outlines {get; set;}

		public GetRankingOutlinesResponse() { }
		public GetRankingOutlinesResponse(
			System.Collections.Generic.IEnumerable<Belsavio.DataModels.RankingOutline> outlines) {
			// A null source leaves Outlines null, and elements keep their source order.
			if (outlines != null) Outlines = outlines.Select(a => a.DeepClone()).ToArray();
		}
		public GetRankingOutlinesResponse(GetRankingOutlinesResponse x) : this(
			x.Outlines) {
		}
		void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Outlines != null) Outlines.SetRepository(repository);
		}
		void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
			if (Outlines != null) Outlines.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetRankingOutlinesResponse : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetRankingOutlinesResponse() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingOutlinesResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingOutlinesResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.RankingOutline[]), "outlines", 0)
			}, 1518315216, New, null));
		}
		static GetRankingOutlinesResponse New() => new GetRankingOutlinesResponse();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Outlines;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			// Set stores the given array as it is, with no DeepClone, unlike the constructor. An
			// index other than 0 is ignored.
			case 0: Outlines = (Belsavio.DataModels.RankingOutline[]) value; break;
			}
			return;
		}
	}
}
