/*
 * Carries the result of an equipment sale as one SyncDifferences value and exposes it to a generic
 * record layer. The static constructor registers the type with TypeRepository, along with field
 * metadata and a factory, so serializers can create instances and reach the field by index through
 * IRecordAccessor. Repositories given through IDependent are stored here and passed down to Sync.
 * Items passes through whatever differences Sync itself reports.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class SellEquipmentResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
		, ISyncDifferenceResponse
	{
		protected MasterRepository   _masters;
		protected SyncRepository _inventories;

		public SyncDifferences Sync { get; set; }

		public SellEquipmentResponse()
		{
		}

		public SellEquipmentResponse(SyncDifferences sync)
		{
			// A null sync leaves Sync null. Any other value is stored as its DeepClone rather than
			// as the caller's object.
			if (sync != null) Sync = sync.DeepClone();
		}
		
		public SellEquipmentResponse(SellEquipmentResponse x)
			: this(x.Sync)
		{
		}
		
		static SellEquipmentResponse()
		{
			// Index 0 in this field list must match case 0 in Get and Set, because the record
			// layer addresses fields only by index.
			TypeRepository.Register(typeof(SellEquipmentResponse), new ComplexTypeInfo(typeof(SellEquipmentResponse), new[]
			{
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
			}, -1170940168, New, null));
		}

		private static SellEquipmentResponse New()
		{
			return new SellEquipmentResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Sync;
			}
			
			// An unknown index yields null, and Set ignores it.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Sync = (SyncDifferences)value;
					break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// This forwards only to the current Sync. A Sync assigned later through Set receives
			// the repository only if SetRepository is called again.
			if (Sync != null) Sync.SetRepository(repository);
		}
		
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}




		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Sync != null)
				{
					// Runs lazily at enumeration time, so it reflects Sync as it is then. If Sync
					// is not an ISyncDifferenceResponse, the cast throws at that point.
					foreach (var x in ((ISyncDifferenceResponse)Sync).Items)
					{
						yield return x;
					}
				}
			}
		}


	}
}
