/*
 * Holds one SyncDifferences value for an equipment-removal response and lets generic code read and
 * write it by index, hand it repositories and enumerate its sync items. Registration in the static
 * constructor describes a single "sync" field at index 0 and supplies a factory that calls the
 * parameterless constructor.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveEquipmentResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public SyncDifferences Sync { get; set; }
        public RemoveEquipmentResponse()
        {
        }
        public RemoveEquipmentResponse(SyncDifferences sync)
        {
            if (sync != null)
                Sync = sync.DeepClone();
        }
        /// <summary>
        /// x must not be null, since x.Sync is read before the cloning constructor's null check.
        /// </summary>
        public RemoveEquipmentResponse(RemoveEquipmentResponse x) : this((SyncDifferences)(x.Sync))
        {
        }
        static RemoveEquipmentResponse()
        {
            TypeRepository.Register(typeof(RemoveEquipmentResponse), new ComplexTypeInfo(typeof(RemoveEquipmentResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(SyncDifferences), "sync", 0)}, 1648358910, () => (new RemoveEquipmentResponse()), null));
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
        /// <summary>
        /// Records the repository even when Sync is null; Sync only receives it if it is already
        /// present when this runs.
        /// </summary>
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
                // Passes through every item Sync reports, so this response adds no entries of its
                // own; a null Sync gives an empty sequence.
                if (Sync != null) foreach (var x in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return x;
			}
		}
    }
}
