#pragma warning disable 1591, 3008, 3009
#region Generated file




namespace Belsavio.DataModels
{
    public partial struct GetReinforcementInfoRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public int UserId { get; set; }

		public GetReinforcementInfoRequest(
			int userId)
		{
			this.UserId = userId;
		}

		static GetReinforcementInfoRequest()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReinforcementInfoRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReinforcementInfoRequest), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "user_id", 0, true),
			}, 2093968714, () => default(GetReinforcementInfoRequest), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.UserId;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 0: return (global::GeneratedCommon.Serialization.Number)this.UserId;
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.UserId = (int)value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
				case 0: this.UserId = (int)value; break;
			}
		}
	}
    public partial struct GetReinforcementInfoResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		public int ReinforcementSoldierCapacity { get; set; }
		public global::Belsavio.DataModels.ReinforcementInfo ReinforcementInfo { get; set; }
		public global::Belsavio.DataModels.FieldDetailEmpire FieldDetail { get; set; }

		public GetReinforcementInfoResponse(
			int reinforcementSoldierCapacity,
			global::Belsavio.DataModels.ReinforcementInfo reinforcementInfo,
			global::Belsavio.DataModels.FieldDetailEmpire fieldDetail)
		{
			this.ReinforcementSoldierCapacity = reinforcementSoldierCapacity;
			this.ReinforcementInfo = reinforcementInfo;
			this.FieldDetail = fieldDetail;
		}

		static GetReinforcementInfoResponse()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReinforcementInfoResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReinforcementInfoResponse), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "reinforcement_soldier_capacity", 0, true),
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ReinforcementInfo), "reinforcement_info", 1, false),
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.FieldDetailEmpire), "field_detail", 2, false),
			}, -786997551, () => default(GetReinforcementInfoResponse), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.ReinforcementSoldierCapacity;
				case 1: return this.ReinforcementInfo;
				case 2: return this.FieldDetail;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 0: return (global::GeneratedCommon.Serialization.Number)this.ReinforcementSoldierCapacity;
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.ReinforcementSoldierCapacity = (int)value; break;
				case 1: this.ReinforcementInfo = (global::Belsavio.DataModels.ReinforcementInfo)value; break;
				case 2: this.FieldDetail = (global::Belsavio.DataModels.FieldDetailEmpire)value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
				case 0: this.ReinforcementSoldierCapacity = (int)value; break;
			}
		}

		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			if (this.ReinforcementInfo != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>((object)this.ReinforcementInfo, repository);
			if (this.FieldDetail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>((object)this.FieldDetail, repository);
		}
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			if (this.ReinforcementInfo != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>((object)this.ReinforcementInfo, repository);
			if (this.FieldDetail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>((object)this.FieldDetail, repository);
		}
	}
}
#endregion Generated file
#pragma warning restore 1591, 3008, 3009
