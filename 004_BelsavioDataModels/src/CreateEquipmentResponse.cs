/*
 * Holds the sync differences returned after creating equipment and exposes them in three ways: by
 * field index through IRecordAccessor, through repository injection that is passed on to the held
 * SyncDifferences, and as a flat sequence of SyncDifferenceItem. The static constructor registers
 * the single field "sync" at index 0 together with the New factory, so the index used in Get and
 * Set must match that registration.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class CreateEquipmentResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		
		private static CreateEquipmentResponse New()
		{
			return new CreateEquipmentResponse();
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

		/// <summary>
		/// Indices other than 0 are ignored, and a value of the wrong type throws
		/// InvalidCastException.
		/// </summary>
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
		
		public CreateEquipmentResponse(){}
		/// <summary>
		/// Stores the result of DeepClone rather than the caller's object, so later changes to the
		/// argument do not reach this response.
		/// </summary>
		public CreateEquipmentResponse(SyncDifferences sync)
		{
			if(sync != null)
			this.Sync = ((SyncDifferences)(sync.DeepClone()));
		}
		public CreateEquipmentResponse(CreateEquipmentResponse x): this(x.Sync){}
		static CreateEquipmentResponse()
		{
			TypeRepository.Register(typeof(CreateEquipmentResponse), new ComplexTypeInfo(typeof(CreateEquipmentResponse), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0), }, 1603931909, New));
			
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
