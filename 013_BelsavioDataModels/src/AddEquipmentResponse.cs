/*
 * Holds one SyncDifferences value as a struct record, registered with a single field, sync, at
 * index 0. Repository setters and ISyncDifferenceResponse.Items all go through Sync and check it
 * for null first. As a result, an instance without Sync takes no repositories and lists no
 * difference items.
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
    public partial struct AddEquipmentResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public AddEquipmentResponse(SyncDifferences sync)
        {
            this.Sync = sync;
        }

        static AddEquipmentResponse()
        {
            TypeRepository.Register(typeof (AddEquipmentResponse), new ComplexTypeInfo(typeof (AddEquipmentResponse), new [] {
                new RecordFieldInfo(typeof (SyncDifferences), "sync", 0, false)
            }, 1764956270, () => default(AddEquipmentResponse), null));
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
        /// There is no numeric field, so every index returns default(Number).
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
        /// Every index is ignored, since no field holds a number.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Forwards to Sync and keeps no reference of its own, so a Sync assigned later will not
        /// have received this repository.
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
        /// This iterator runs only when enumerated. Since the type is a struct, it captures a copy
        /// of the value at the moment the property is read.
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
