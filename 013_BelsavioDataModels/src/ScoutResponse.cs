/*
 * Holds one sync differences field as a record registered with TypeRepository, which builds it
 * through the parameterless constructor and reads or writes its field by index. Repositories
 * handed to it are stored and pushed down into Sync, and the difference items are exposed by
 * enumerating Sync.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public class ScoutResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		static ScoutResponse()
		{
			TypeRepository.Register(typeof(ScoutResponse), new ComplexTypeInfo(typeof(ScoutResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false)
			}, -261114135, () => new ScoutResponse(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			// Index 0 is the only field; any other index reads as null.
			switch (index)
			{
				case 0: return Sync;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return Number.Zero;
			}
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
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{ 
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// Sync gets the repository only if it is already set; a Sync assigned after this call
			// does not receive it.
			if (Sync != null) Sync.SetRepository(repository);
			
		}
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		private MasterRepository MasterRepository => _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Sync != null) Sync.SetRepository(repository);
			
		}
		public ScoutResponse() { }
		public ScoutResponse(SyncDifferences sync)
		{
			Sync = sync;
		}

		public SyncDifferences Sync { get; set; }

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Enumeration is lazy, so Sync is read when iteration starts; with no Sync the
				// sequence is empty.
				if (Sync != null)
					foreach (var item in Sync.GetSyncDifferenceItems())
						yield return item;
			}
		}
	}
}
