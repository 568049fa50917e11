/*
 * Wraps a single sync differences field as a record registered with TypeRepository for creation
 * and index-based field access. Sync and master repositories passed in are kept in protected
 * fields and forwarded to Sync, whose difference items back the Items sequence.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public class SellEquipmentResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		static SellEquipmentResponse()
		{
			TypeRepository.Register(typeof(SellEquipmentResponse), new ComplexTypeInfo(typeof(SellEquipmentResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false)
			}, 1659577087, () => new SellEquipmentResponse(), null));
		}
		object IRecordAccessor.Get(int index)
		{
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
			// Forwarding happens only at this point: set Sync before injecting repositories, or
			// the new Sync will lack them.
			if (Sync != null) Sync.SetRepository(repository);
			
		}
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		/// <summary>
		/// Reads the stored master repository; it stays null until the MasterRepository overload of
		/// SetRepository runs.
		/// </summary>
		private MasterRepository MasterRepository => _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Sync != null) Sync.SetRepository(repository);
			
		}
		public SellEquipmentResponse() { }
		public SellEquipmentResponse(SyncDifferences sync)
		{
			Sync = sync;
		}

		public SyncDifferences Sync { get; set; }

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Nothing is yielded when Sync is null, and Sync is read only when iteration
				// begins, not when Items is fetched.
				if (Sync != null)
					foreach (var item in Sync.GetSyncDifferenceItems())
						yield return item;
			}
		}
	}
}
