/*
 * Carries one integer rally attack id as a request record, which can be built empty, from a value,
 * or from another instance. The static constructor registers it as rally_attack_id at index 0. The
 * explicit Get and Set accessors read and write it at that index. For other indices, Get returns
 * default and Set does nothing.
 */
namespace Belsavio.DataModels {
	public partial class GetReceivedRallyAttackDetailRequest{
		public int RallyAttackId {get; set;}

		public GetReceivedRallyAttackDetailRequest() { }
		public GetReceivedRallyAttackDetailRequest(
			int rallyAttackId) {
			RallyAttackId = rallyAttackId;
		}
		public GetReceivedRallyAttackDetailRequest(GetReceivedRallyAttackDetailRequest x) : this(
			x.RallyAttackId) {
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetReceivedRallyAttackDetailRequest : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetReceivedRallyAttackDetailRequest() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReceivedRallyAttackDetailRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReceivedRallyAttackDetailRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "rally_attack_id", 0)
			}, -1603523750, New, null));
		}
		static GetReceivedRallyAttackDetailRequest New() => new GetReceivedRallyAttackDetailRequest();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return RallyAttackId;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			// The value must be a boxed int, because unboxing null or another type throws.
			case 0: RallyAttackId = (int) value; break;
			}
			return;
		}
	}
}
