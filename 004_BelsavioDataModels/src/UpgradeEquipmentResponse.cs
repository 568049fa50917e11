/*
 * Wraps one SyncDifferences value as the response to an equipment upgrade. It is registered as the
 * field sync at index 0, and Get and Set reach it through that index. Items passes on the wrapped
 * value's items, and each SetRepository keeps the repository and forwards it to Sync when Sync is
 * not null.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpgradeEquipmentResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		
		// Belsavio.DataModels.SyncDifferences
		public SyncDifferences Sync { get; set; }
		
		public UpgradeEquipmentResponse() {}
		public UpgradeEquipmentResponse(SyncDifferences sync)
		{
			// With a null sync, Sync stays null and Items yields nothing.
			if(sync != null)this.Sync = sync.DeepClone();
		}
		public UpgradeEquipmentResponse(UpgradeEquipmentResponse x) : this(x.Sync) { }
		
		static UpgradeEquipmentResponse()
		{
			TypeRepository.Register(typeof(UpgradeEquipmentResponse), new ComplexTypeInfo(typeof(UpgradeEquipmentResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, -200514861, New));
		}
		private static UpgradeEquipmentResponse New()
		{
			return new UpgradeEquipmentResponse();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Sync;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.Sync = (SyncDifferences)value; break;
			}
		}
		
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields the items of Sync in their own order and adds none of its own.
				if (this.Sync != null) foreach(var i in ((ISyncDifferenceResponse)this.Sync).Items) yield return i;
			}
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		/// <summary>
		/// The repository is stored even when Sync is null, so a Sync assigned later through Set
		/// only receives it if SetRepository is called again.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
	}
}
