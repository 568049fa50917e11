#pragma warning disable 1591, 3008, 3009
#region Generated file

using System.Collections;
using System.Collections.Generic;



namespace Belsavio.DataModels
{
    public partial struct GetSentRallyAttackDetailRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public int RallyAttackId { get; set; }

		public GetSentRallyAttackDetailRequest(
			int rallyAttackId)
		{
			this.RallyAttackId = rallyAttackId;
		}

		static GetSentRallyAttackDetailRequest()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSentRallyAttackDetailRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetSentRallyAttackDetailRequest), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "rally_attack_id", 0, true),
			}, -1156232367, () => default(GetSentRallyAttackDetailRequest), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.RallyAttackId;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 0: return (global::GeneratedCommon.Serialization.Number)this.RallyAttackId;
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.RallyAttackId = (int)value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
				case 0: this.RallyAttackId = (int)value; break;
			}
		}
	}
    public partial struct GetSentRallyAttackDetailResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		public global::Belsavio.DataModels.BattleAttendee[] Attendees { get; set; }

		public GetSentRallyAttackDetailResponse(
			global::Belsavio.DataModels.BattleAttendee[] attendees)
		{
			this.Attendees = attendees;
		}

		static GetSentRallyAttackDetailResponse()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetSentRallyAttackDetailResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetSentRallyAttackDetailResponse), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.BattleAttendee[]), "attendees", 0, false),
			}, -641518651, () => default(GetSentRallyAttackDetailResponse), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Attendees;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.Attendees = (global::Belsavio.DataModels.BattleAttendee[])value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
			}
		}

		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			if (this.Attendees != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.BattleAttendee, global::Belsavio.DataModels.SyncRepository>((IEnumerable<global::Belsavio.DataModels.BattleAttendee>)this.Attendees, repository);
		}
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			if (this.Attendees != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.BattleAttendee, global::Belsavio.DataModels.MasterRepository>((IEnumerable<global::Belsavio.DataModels.BattleAttendee>)this.Attendees, repository);
		}
	}
}
#endregion Generated file
#pragma warning restore 1591, 3008, 3009
