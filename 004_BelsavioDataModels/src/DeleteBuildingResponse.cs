/*
 * Holds the sync differences returned after deleting a building. The static constructor registers
 * "sync" at index 0 with the New factory for the index-based Get and Set. Injected repositories
 * are kept in _masters or _inventories and forwarded to the SyncDifferences held at that moment,
 * and its items are re-exposed through ISyncDifferenceResponse.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class DeleteBuildingResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		
		private static DeleteBuildingResponse New()
		{
			return new DeleteBuildingResponse();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Sync;
	default:
				return null;
				}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Sync = (SyncDifferences)value; return;
				}
		}
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public SyncDifferences Sync { get; set; }
		
		public DeleteBuildingResponse(){}
		/// <summary>
		/// A null argument leaves Sync null instead of throwing.
		/// </summary>
		public DeleteBuildingResponse(SyncDifferences sync)
		{
			if(sync != null)
			this.Sync = ((SyncDifferences)(sync.DeepClone()));
		}
		public DeleteBuildingResponse(DeleteBuildingResponse x): this(x.Sync){}
		static DeleteBuildingResponse()
		{
			TypeRepository.Register(typeof(DeleteBuildingResponse), new ComplexTypeInfo(typeof(DeleteBuildingResponse), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0), }, -1225406544, New));
			
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.Sync!=null)this.Sync.SetRepository(repository);
			
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.Sync!=null)this.Sync.SetRepository(repository);
			
		}
		/// <summary>
		/// This is an iterator, so Sync is read only when enumeration starts, and a null Sync
		/// yields an empty sequence rather than null.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if(this.Sync!=null)
		        {
					foreach(var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
		        }
		        				
			}
		}
	}
}
