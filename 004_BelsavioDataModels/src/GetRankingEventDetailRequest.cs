/*
 * Holds one integer id as a request record and exposes it to the reflection layer by field index.
 * The static constructor registers the layout before the type is first used. Get and Set address
 * the id at index 0, the same index given in that registration.
 */
namespace Belsavio.DataModels {
	public partial class GetRankingEventDetailRequest{
		public int Id {get; set;}

		public GetRankingEventDetailRequest() { }
		public GetRankingEventDetailRequest(
			int id) {
			Id = id;
		}
		public GetRankingEventDetailRequest(GetRankingEventDetailRequest x) : this(
			x.Id) {
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetRankingEventDetailRequest : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetRankingEventDetailRequest() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRankingEventDetailRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRankingEventDetailRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0)
			}, 1834287525, New, null));
		}
		static GetRankingEventDetailRequest New() => new GetRankingEventDetailRequest();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Id;
			}
			return default;
		}
		
		/// <summary>
		/// Any index other than 0 is ignored. The value must be a boxed int, because unboxing null
		/// or another type throws.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Id = (int) value; break;
			}
			return;
		}
	}
}
