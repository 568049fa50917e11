/*
 * Returns recommended alliance outlines, an optional banner id and sync differences as a response
 * record. The value constructor stores DeepClone results for the outlines and the sync
 * differences, and stores the banner id as passed. The master repository goes to both Outlines and
 * Sync, while the sync repository goes to Sync alone. Items passes on whatever Sync reports, so
 * sync differences reach callers only through Sync. The fields outlines, banner_id and sync are
 * registered at indices 0 to 2.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	public partial class GetRecommendedAllianceResponse: global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public AllianceOutline[] Outlines {get; set;}
		/// <summary>
		/// BannerId is nullable, so an absent banner stays null through construction, copying and
		/// Set.
		/// </summary>
		public int? BannerId {get; set;}
		public SyncDifferences Sync {get; set;}

		public GetRecommendedAllianceResponse() { }
		public GetRecommendedAllianceResponse(
			System.Collections.Generic.IEnumerable<Belsavio.DataModels.AllianceOutline> outlines,
			int? bannerId,
			Belsavio.DataModels.SyncDifferences sync) {
			// A null outlines sequence leaves Outlines null, and a null sync leaves Sync null.
			if (outlines != null) Outlines = outlines.Select(a => a.DeepClone()).ToArray();
			BannerId = bannerId;
			if (sync != null) Sync = sync.DeepClone();
		}
		public GetRecommendedAllianceResponse(GetRecommendedAllianceResponse x) : this(
			x.Outlines,
			x.BannerId,
			x.Sync) {
		}
		void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			if (Outlines != null) Outlines.SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}
		/// <summary>
		/// Outlines are not given the sync repository here, only the master repository above.
		/// </summary>
		void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}
		IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items {
			// This is a lazy iterator, so Sync is read when enumeration starts. A null Sync yields
			// an empty sequence.
			get {
				if (Sync != null) foreach(var s in ((global::GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return s;
			}
		}
	}
}
namespace Belsavio.DataModels {
	public partial class GetRecommendedAllianceResponse : global::GeneratedCommon.Reflection.IRecordAccessor {
		static GetRecommendedAllianceResponse() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetRecommendedAllianceResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetRecommendedAllianceResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AllianceOutline[]), "outlines", 0),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "banner_id", 1),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 2)
			}, -1750710669, New, null));
		}
		static GetRecommendedAllianceResponse New() => new GetRecommendedAllianceResponse();

		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
			case 0: return Outlines;
			case 1: return BannerId;
			case 2: return Sync;
			}
			return default;
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
			case 0: Outlines = (Belsavio.DataModels.AllianceOutline[]) value; break;
			// A null value clears BannerId, and a boxed int sets it.
			case 1: BannerId = (int?) value; break;
			case 2: Sync = (Belsavio.DataModels.SyncDifferences) value; break;
			}
			return;
		}
	}
}
