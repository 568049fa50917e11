/*
 * Carries two optional filters, a ranking type and a period type, as a request record. Both are
 * nullable and stay null after the parameterless constructor. The copy constructor passes both
 * values through the value constructor. The static constructor registers them as ranking_type at
 * index 0 and period_type at index 1, the indices that Get and Set switch on.
 */
namespace Belsavio.DataModels {
	public partial class GetRankingOutlinesRequest{
		public Belsavio.DataModels.RankingType? RankingType {get; set;}
		public Belsavio.DataModels.PeriodType? PeriodType {get; set;}

		public GetRankingOutlinesRequest() { }
		public GetRankingOutlinesRequest(
			Belsavio.DataModels.RankingType? rankingType,
			Belsavio.DataModels.PeriodType? periodType) {
			RankingType = rankingType;
			PeriodType = periodType;
		}
		public GetRankingOutlinesRequest(GetRankingOutlinesRequest x) : this(
			x.RankingType,
			x.PeriodType) {
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetRankingOutlinesRequest : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetRankingOutlinesRequest() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingOutlinesRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingOutlinesRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.RankingType?), "ranking_type", 0),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.PeriodType?), "period_type", 1)
			}, 1991079968, New, null));
		}
		static GetRankingOutlinesRequest New() => new GetRankingOutlinesRequest();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return RankingType;
			case 1: return PeriodType;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			// Casting to the nullable type lets a null value clear the filter. A boxed value of
			// another type throws, and indices other than 0 and 1 are ignored.
			case 0: RankingType = (Belsavio.DataModels.RankingType?) value; break;
			case 1: PeriodType = (Belsavio.DataModels.PeriodType?) value; break;
			}
			return;
		}
	}
}
