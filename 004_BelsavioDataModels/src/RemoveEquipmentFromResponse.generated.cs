/*
 * Wraps a SyncDifferences value as a response record, exposes it by field index, and forwards
 * repository assignment and sync items to the wrapped value. The static constructor registers the
 * single "sync" field at index 0 once per type. Each SetRepository call stores its repository in a
 * field and passes it on only when Sync is already set, so a Sync assigned afterwards does not
 * receive an earlier repository.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveEquipmentFromResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public SyncDifferences Sync { get; set; }
        public RemoveEquipmentFromResponse()
        {
        }
        public RemoveEquipmentFromResponse(SyncDifferences sync)
        {
            if (sync != null)
                Sync = sync.DeepClone();
        }
        public RemoveEquipmentFromResponse(RemoveEquipmentFromResponse x) : this((SyncDifferences)(x.Sync))
        {
        }
        static RemoveEquipmentFromResponse()
        {
            TypeRepository.Register(typeof(RemoveEquipmentFromResponse), new ComplexTypeInfo(typeof(RemoveEquipmentFromResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(SyncDifferences), "sync", 0)}, 1202744311, () => (new RemoveEquipmentFromResponse()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return Sync;
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            case 0: Sync = (SyncDifferences)value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null)
                ((object)Sync).SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null)
                ((object)Sync).SetRepository(repository);
        }
		IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
		{
			get
			{
                // Flattens Sync's own items into this sequence instead of wrapping Sync as a
                // single item, and yields nothing when Sync is null.
                if (Sync != null) foreach (var x in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return x;
			}
		}
    }
}
