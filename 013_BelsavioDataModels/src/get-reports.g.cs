#pragma warning disable 1591, 3008, 3009
#region Generated file

using System.Collections;
using System.Collections.Generic;



namespace Belsavio.DataModels
{
    public partial struct GetReportsRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public global::Belsavio.DataModels.ReportId[] Ids { get; set; }

		public GetReportsRequest(
			global::Belsavio.DataModels.ReportId[] ids)
		{
			this.Ids = ids;
		}

		static GetReportsRequest()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReportsRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReportsRequest), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ReportId[]), "ids", 0, false),
			}, 1542408241, () => default(GetReportsRequest), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Ids;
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
				case 0: this.Ids = (global::Belsavio.DataModels.ReportId[])value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
			}
		}
	}
    public partial struct GetReportsResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		public global::Belsavio.DataModels.Report[] Reports { get; set; }

		public GetReportsResponse(
			global::Belsavio.DataModels.Report[] reports)
		{
			this.Reports = reports;
		}

		static GetReportsResponse()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReportsResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReportsResponse), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.Report[]), "reports", 0, false),
			}, 674002077, () => default(GetReportsResponse), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Reports;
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
				case 0: this.Reports = (global::Belsavio.DataModels.Report[])value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
			}
		}

		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			if (this.Reports != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.Report, global::Belsavio.DataModels.SyncRepository>((IEnumerable<global::Belsavio.DataModels.Report>)this.Reports, repository);
		}
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			if (this.Reports != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.Report, global::Belsavio.DataModels.MasterRepository>((IEnumerable<global::Belsavio.DataModels.Report>)this.Reports, repository);
		}
	}
}
#endregion Generated file
#pragma warning restore 1591, 3008, 3009
