/*
 * Carries the sync differences returned after creating a soldier. A reflection layer reads and
 * writes its single field through the index-based Get and Set, using the "sync" entry at index 0
 * that the static constructor registers with the New factory. Repositories handed in are kept and
 * forwarded to the held SyncDifferences, whose items the response re-exposes.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class CreateSoldierResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		
		private static CreateSoldierResponse New()
		{
			return new CreateSoldierResponse();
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
		
		public CreateSoldierResponse(){}
		public CreateSoldierResponse(SyncDifferences sync)
		{
			if(sync != null)
			this.Sync = ((SyncDifferences)(sync.DeepClone()));
		}
		public CreateSoldierResponse(CreateSoldierResponse x): this(x.Sync){}
		static CreateSoldierResponse()
		{
			TypeRepository.Register(typeof(CreateSoldierResponse), new ComplexTypeInfo(typeof(CreateSoldierResponse), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0), }, -1145074384, New));
			
		}
		/// <summary>
		/// Forwarding reaches only the Sync present at call time, so a Sync assigned later through
		/// the property or Set has no repository until this is called again.
		/// </summary>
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
