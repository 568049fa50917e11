/*
 * Holds a single SyncDifferences value as a struct record, registered with one field, sync, at
 * index 0. Besides the positional accessors, it passes both repository kinds on to Sync and lists
 * Sync's difference items through ISyncDifferenceResponse. Every such path checks Sync for null
 * first, so an empty value does nothing and yields no items.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public partial struct AddEnhancerResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public AddEnhancerResponse(SyncDifferences sync)
        {
            this.Sync = sync;
        }

        static AddEnhancerResponse()
        {
            TypeRepository.Register(typeof (AddEnhancerResponse), new ComplexTypeInfo(typeof (AddEnhancerResponse), new [] {
                new RecordFieldInfo(typeof (SyncDifferences), "sync", 0, false)
            }, 1697148700, () => default(AddEnhancerResponse), null));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Object) this.Sync;
                default:
                    return null;
            }
        }

        /// <summary>
        /// No field is numeric, so every index gives default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.Sync = (SyncDifferences) value;
                    break;
            }
        }

        /// <summary>
        /// With no numeric field, every index is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Neither repository setter stores anything itself; each only forwards to Sync, and a null
        /// Sync makes the call a no-op.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }

        /// <summary>
        /// The getter is an iterator, so Sync's items are fetched only once enumeration starts.
        /// Because this is a struct, the iterator works on a copy of it taken when the property is
        /// read, and later changes to Sync are not seen by that sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
                    foreach (var item in this.Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
