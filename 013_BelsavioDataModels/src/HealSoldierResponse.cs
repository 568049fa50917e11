/*
 * Wraps a single SyncDifferences value as a response record at field index 0. Its job is to pass
 * things through: repository injection goes straight to Sync, and the Items enumeration re-yields
 * whatever Sync reports. Because of this, callers can treat it like any other sync difference
 * response. It has no numeric fields, so the Number accessor does nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
namespace Belsavio.DataModels
{
    public struct HealSoldierResponse : IDependent<SyncRepository>, IDependent<MasterRepository>, IRecordAccessor, IRecordNumberAccessor, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }
        
        public HealSoldierResponse(
            SyncDifferences sync)
        {
            Sync = sync;
        }
        
        static HealSoldierResponse()
        {
            TypeRepository.Register(typeof(HealSoldierResponse), new ComplexTypeInfo(typeof(HealSoldierResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
            }, 1209010745, () => new HealSoldierResponse(), null));
        }
        
        /// <summary>
        /// Index 0 returns Sync, which may be null; every other index also returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Sync;
            }
            return null;
        }
        
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            }
            return default;
        }
        
        /// <summary>
        /// A value that is not a SyncDifferences throws InvalidCastException, and null clears Sync.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Sync = (SyncDifferences)value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            }
        }
        
        /// <summary>
        /// Skipped when Sync is null; otherwise the repository is handed to Sync unchanged, the
        /// same as in the MasterRepository overload.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if(Sync != null) Sync.SetRepository(repository);
        }
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if(Sync != null) Sync.SetRepository(repository);
        }
        
        /// <summary>
        /// Flattens rather than wraps: each item that Sync reports through GetSyncDifferenceItems
        /// is yielded unchanged and in order. A null Sync yields an empty sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if(Sync != null)
                    foreach(var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
