/*
 * Wraps a single SyncResult in a record registered under the name "sync_result" at index 0, with
 * the same clone-on-construct, indexed Get and Set, and repository pass-through as the other
 * response types. It implements ISyncResultResponse<SyncResult> rather than ISyncDataResponse, so
 * it has no Items sequence.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels{
	public class SynchronizeResponse : 
			IDependent<MasterRepository>,
			IDependent<SyncRepository>,
			ISyncResultResponse<SyncResult>,
			IRecordAccessor
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public SyncResult SyncResult{ get; set; }
		
		public SynchronizeResponse()
		{
		}
		
		/// <summary>
		/// A null argument leaves SyncResult null; otherwise the DeepClone result is stored.
		/// </summary>
		public SynchronizeResponse(SyncResult syncResult)
		{
			if(syncResult != null)
				SyncResult = syncResult.DeepClone();
		}
		
		public SynchronizeResponse(SynchronizeResponse x) :
				this(x.SyncResult)
		{
		}
		
		static SynchronizeResponse()
		{
			TypeRepository.Register(typeof(SynchronizeResponse), new ComplexTypeInfo(typeof(SynchronizeResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncResult), "sync_result", 0) }, -328700087, New, null));
		}
		
		private static SynchronizeResponse New()
		{
			return new SynchronizeResponse();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return SyncResult;
				default: return null;
			}
		}
		
		/// <summary>
		/// A value of another type throws InvalidCastException; an index other than 0 is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: SyncResult = (SyncResult)value; break;
			}
		}
		
		/// <summary>
		/// Both SetRepository methods store the repository even when SyncResult is null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(SyncResult != null)
				SyncResult.SetRepository(repository);
		}
		
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(SyncResult != null)
				SyncResult.SetRepository(repository);
		}
	}
}
