#pragma warning disable 1591, 3008, 3009
#region Generated file

using System.Collections;
using System.Collections.Generic;



namespace Belsavio.DataModels
{
    public partial struct GetRecommendedAllianceResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
	{
		public global::Belsavio.DataModels.AllianceOutline[] Outlines { get; set; }
		public int? BannerId { get; set; }
		public global::Belsavio.DataModels.SyncDifferences Sync { get; set; }

		public GetRecommendedAllianceResponse(
			global::Belsavio.DataModels.AllianceOutline[] outlines,
			int? bannerId,
			global::Belsavio.DataModels.SyncDifferences sync)
		{
			this.Outlines = outlines;
			this.BannerId = bannerId;
			this.Sync = sync;
		}

		static GetRecommendedAllianceResponse()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRecommendedAllianceResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRecommendedAllianceResponse), new[] {
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.AllianceOutline[]), "outlines", 0, false),
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "banner_id", 1, true),
			new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 2, false),
			}, 539735052, () => default(GetRecommendedAllianceResponse), null));
		}

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return this.Outlines;
				case 1: return this.BannerId;
				case 2: return this.Sync;
				default: return null;
			}
		}

		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
				case 1: return (global::GeneratedCommon.Serialization.Number)this.BannerId;
				default: return default(global::GeneratedCommon.Serialization.Number);
			}
		}

		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: this.Outlines = (global::Belsavio.DataModels.AllianceOutline[])value; break;
				case 1: this.BannerId = (int?)value; break;
				case 2: this.Sync = (global::Belsavio.DataModels.SyncDifferences)value; break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
				case 1: this.BannerId = (int?)value; break;
			}
		}

		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			if (this.Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>((object)this.Sync, repository);
		}
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			if (this.Outlines != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.AllianceOutline, global::Belsavio.DataModels.MasterRepository>((IEnumerable<global::Belsavio.DataModels.AllianceOutline>)this.Outlines, repository);
			if (this.Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>((object)this.Sync, repository);
		}

		global::System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.Sync != null) foreach (var item in global::GeneratedCommon.Repository.SyncDifferenceExtensions.GetSyncDifferenceItems((global::GeneratedCommon.Repository.ISyncDifferenceResponse)this.Sync)) yield return item;
			}
		}
	}
}
#endregion Generated file
#pragma warning restore 1591, 3008, 3009
