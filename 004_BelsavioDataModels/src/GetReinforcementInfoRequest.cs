/*
 * Carries one integer user id as a request record, with a parameterless, a value and a copy
 * constructor. The static constructor registers it as user_id at index 0. The explicit Get and Set
 * accessors reach the id only at that index.
 */
namespace Belsavio.DataModels {
	public partial class GetReinforcementInfoRequest{
		public int UserId {get; set;}

		public GetReinforcementInfoRequest() { }
		public GetReinforcementInfoRequest(
			int userId) {
			UserId = userId;
		}
		public GetReinforcementInfoRequest(GetReinforcementInfoRequest x) : this(
			x.UserId) {
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetReinforcementInfoRequest : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetReinforcementInfoRequest() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReinforcementInfoRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReinforcementInfoRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "user_id", 0)
			}, 1411275663, New, null));
		}
		static GetReinforcementInfoRequest New() => new GetReinforcementInfoRequest();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return UserId;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			// Other indices are ignored. The value must be a boxed int, because unboxing null
			// throws.
			case 0: UserId = (int) value; break;
			}
			return;
		}
	}
}
