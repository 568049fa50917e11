/*
 * Returns watchtower data and a battle attendee as a response record that can pass master and sync
 * repositories to the attendee. The constructor stores the watchtower as passed and the attendee
 * as the result of DeepClone, and the copy constructor goes through the same path. Both
 * SetRepository methods keep the repository and forward it to Attendee only. The fields watchtower
 * and attendee are registered at indices 0 and 1 for Get and Set.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	public partial class GetReceivedRallyAttackDetailResponse: global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository> {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public Belsavio.DataModels.WatchtowerAbility Watchtower {get; set;}
		public BattleAttendee Attendee {get; set;}

		public GetReceivedRallyAttackDetailResponse() { }
		public GetReceivedRallyAttackDetailResponse(
			Belsavio.DataModels.WatchtowerAbility watchtower,
			Belsavio.DataModels.BattleAttendee attendee) {
			// The watchtower is taken as passed, with no DeepClone or null check, unlike the
			// attendee below.
			Watchtower = watchtower;
			if (attendee != null) Attendee = attendee.DeepClone();
		}
		public GetReceivedRallyAttackDetailResponse(GetReceivedRallyAttackDetailResponse x) : this(
			x.Watchtower,
			x.Attendee) {
		}
		/// <summary>
		/// Watchtower is not given any repository. A null Attendee is skipped, and an Attendee
		/// assigned after this call is not updated.
		/// </summary>
		void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Attendee != null) Attendee.SetRepository(repository);
		}
		void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
			if (Attendee != null) Attendee.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetReceivedRallyAttackDetailResponse : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetReceivedRallyAttackDetailResponse() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReceivedRallyAttackDetailResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReceivedRallyAttackDetailResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.WatchtowerAbility), "watchtower", 0),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.BattleAttendee), "attendee", 1)
			}, 1971051078, New, null));
		}
		static GetReceivedRallyAttackDetailResponse New() => new GetReceivedRallyAttackDetailResponse();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Watchtower;
			case 1: return Attendee;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			// Indices other than 0 and 1 are ignored.
			switch (index) {
			case 0: Watchtower = (Belsavio.DataModels.WatchtowerAbility) value; break;
			case 1: Attendee = (Belsavio.DataModels.BattleAttendee) value; break;
			}
			return;
		}
	}
}
