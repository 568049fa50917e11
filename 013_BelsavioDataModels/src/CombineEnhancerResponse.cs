/*
 * Wraps a SyncDifferences value in a class that the GeneratedCommon reflection layer can read and
 * write by position. The class accepts sync and master repositories and exposes the difference
 * items through ISyncDifferenceResponse. Sync is its only field, at index 0, and it is not
 * numeric, so the Number accessors are empty. Both SetRepository methods keep the repository in a
 * protected field and pass it to Sync when Sync is present.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class CombineEnhancerResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public CombineEnhancerResponse()
        {
        }

        public CombineEnhancerResponse(Belsavio.DataModels.SyncDifferences sync)
        {
            this.Sync = sync;
        }

        static CombineEnhancerResponse()
        {
            // The single field is marked false, which matches the empty GetNumber and SetNumber
            // switches.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.CombineEnhancerResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.CombineEnhancerResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 0, false) }, 443432670, () => new Belsavio.DataModels.CombineEnhancerResponse(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.Sync;
            }
            return null;
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Every index, including 0, returns the default Number.
            switch(index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // A Sync assigned here does not receive the repositories stored earlier, so
                    // SetRepository must be called again for it to get them.
                    this.Sync = (global::Belsavio.DataModels.SyncDifferences)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
            }
        }

        protected SyncRepository _inventories;

        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The repository is kept even when Sync is null, so _inventories can be set while
            // there is no Sync to pass it to.
            this._inventories = repository;
            if(this.Sync!=null)this.Sync.SetRepository(repository);
        }

        protected MasterRepository _masters;

        private MasterRepository MasterRepository => this._masters;

        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if(this.Sync!=null)this.Sync.SetRepository(repository);
        }

        global::System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // Sync is read when enumeration starts, not when Items is accessed, and a null
                // Sync gives an empty sequence.
                if(this.Sync!=null)
                    foreach(var item in this.Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
