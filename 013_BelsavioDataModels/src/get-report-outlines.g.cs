#pragma warning disable 1591, 3008, 3009
#region Generated file

using System;
using System.Collections;
using System.Collections.Generic;



namespace Belsavio.DataModels
{
    public partial struct GetReportOutlinesRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public global::Belsavio.DataModels.ReportboxType? Type { get; set; }
		public bool? Protection { get; set; }

		public GetReportOutlinesRequest(
			global::Belsavio.DataModels.ReportboxType? type,
			bool? protection)
		{
			this.Type = type;
			this.Protection = protection;
		}

		static GetReportOutlinesRequest()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReportOutlinesRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReportOutlinesRequest), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ReportboxType?), "type", 0, true),
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "protection", 1, true),
			}, 1419077889, () => default(GetReportOutlinesRequest), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Type;
				case 1: return this.Protection;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 0: return (global::GeneratedCommon.Serialization.Number)(int?)this.Type;
				case 1: return (global::GeneratedCommon.Serialization.Number)this.Protection;
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.Type = (global::Belsavio.DataModels.ReportboxType?)value; break;
				case 1: this.Protection = (bool?)value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
				case 0: this.Type = (global::Belsavio.DataModels.ReportboxType?)(int?)value; break;
				case 1: this.Protection = (bool?)value; break;
			}
		}
	}
    public partial struct GetReportOutlinesResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		public global::Belsavio.DataModels.Report[] Outlines { get; set; }

		public GetReportOutlinesResponse(
			global::Belsavio.DataModels.Report[] outlines)
		{
			this.Outlines = outlines;
		}

		static GetReportOutlinesResponse()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetReportOutlinesResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetReportOutlinesResponse), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.Report[]), "outlines", 0, false),
			}, -108366029, () => default(GetReportOutlinesResponse), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Outlines;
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
				case 0: this.Outlines = (global::Belsavio.DataModels.Report[])value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
			}
		}

		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			if (this.Outlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.Report, global::Belsavio.DataModels.SyncRepository>((IEnumerable<global::Belsavio.DataModels.Report>)this.Outlines, repository);
		}
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			if (this.Outlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.Report, global::Belsavio.DataModels.MasterRepository>((IEnumerable<global::Belsavio.DataModels.Report>)this.Outlines, repository);
		}
	}
}
#endregion Generated file
#pragma warning restore 1591, 3008, 3009
