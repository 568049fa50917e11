/*
 * Wraps a set of sync differences as a serializable record value. The static constructor registers
 * its one field with TypeRepository, and the explicit accessors read and write that field by
 * index. Repository injection and difference enumeration are both forwarded to the held
 * SyncDifferences when it is present.
 */
#pragma warning disable 1591
#region

using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

#endregion

namespace Belsavio.DataModels {
/// <summary>
/// As a struct, calls through these explicit interfaces act on a boxed copy, so Set or
/// SetRepository on a box leaves the original variable unchanged.
/// </summary>
public struct RemoveEquipmentResponse: IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse {
	public SyncDifferences Sync { get; set; }
	public RemoveEquipmentResponse(SyncDifferences sync) {
		Sync = sync;
	}
	static RemoveEquipmentResponse() {
		TypeRepository.Register(typeof(RemoveEquipmentResponse), new ComplexTypeInfo(typeof(RemoveEquipmentResponse), new [] {
			new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
		}, -529604433, () => new RemoveEquipmentResponse()));
	}
	
	object IRecordAccessor.Get(int index) {
		switch (index) {
		case 0:return Sync;
		}
		return null;
	}
	
	/// <summary>
	/// No field is registered with true, so every index returns default.
	/// </summary>
	Number IRecordNumberAccessor.GetNumber(int index) {
		switch (index) {
		}
		return default;
	}
	void IRecordAccessor.Set(int index, object value) {
		switch (index) {
		case 0: Sync = (SyncDifferences)value; break;
		}
	}
	void IRecordNumberAccessor.SetNumber(int index, Number value) {
		switch (index) {
		}
	}
	void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
		if (Sync != null) Sync.SetRepository(repository);
	}
	void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
		if (Sync != null) Sync.SetRepository(repository);
	}
	/// <summary>
	/// Yields nothing when Sync is null, which includes a default-constructed value.
	/// </summary>
	IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items { get {
		if (Sync != null) { 
			foreach (var item in Sync.GetSyncDifferenceItems()) yield return item;
		}
	} }
}
}
#pragma warning restore 1591
