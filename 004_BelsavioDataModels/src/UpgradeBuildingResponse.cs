/*
 * Wraps a single SyncDifferences value as the response to a building upgrade. The static
 * constructor registers it as the field sync at index 0, and Get and Set reach it through that
 * index. Items forwards whatever the wrapped SyncDifferences yields, and both SetRepository
 * methods keep the repository and pass it on to Sync when it is present.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpgradeBuildingResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		
		// Belsavio.DataModels.SyncDifferences
		public SyncDifferences Sync { get; set; }
		
		public UpgradeBuildingResponse() {}
		public UpgradeBuildingResponse(SyncDifferences sync)
		{
			// A null sync leaves Sync null, which makes Items empty and leaves the SetRepository
			// calls only storing the repository.
			if(sync != null)this.Sync = sync.DeepClone();
		}
		public UpgradeBuildingResponse(UpgradeBuildingResponse x) : this(x.Sync) { }
		
		static UpgradeBuildingResponse()
		{
			TypeRepository.Register(typeof(UpgradeBuildingResponse), new ComplexTypeInfo(typeof(UpgradeBuildingResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, 400787854, New));
		}
		private static UpgradeBuildingResponse New()
		{
			return new UpgradeBuildingResponse();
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
				// Reaches Items through the ISyncDifferenceResponse interface, so the cast
				// requires SyncDifferences to implement it; the items pass through unchanged and
				// in the same order.
				if (this.Sync != null) foreach(var i in ((ISyncDifferenceResponse)this.Sync).Items) yield return i;
			}
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
	}
}
