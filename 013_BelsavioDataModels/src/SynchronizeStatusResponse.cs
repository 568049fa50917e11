/*
 * Carries a single SyncDifferences value as a serializable record. The static constructor
 * registers its one field with TypeRepository, and index-based Get and Set read and write that
 * field at the registered index 0. Repositories handed to the struct are passed on to the wrapped
 * value. Items streams that value's difference items, so callers can treat the struct as an
 * ISyncDifferenceResponse.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public struct SynchronizeStatusResponse :
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>,
        ISyncDifferenceResponse
    {
        public SyncDifferences Sync
        {
            get;
            set;
        }

        public SynchronizeStatusResponse(SyncDifferences sync)
        {
            Sync = sync;
        }

        static SynchronizeStatusResponse()
        {
            // Index 0 here must match the case labels in Get and Set; the factory builds a default
            // instance whose Sync stays unset until Set fills it.
            TypeRepository.Register(typeof(SynchronizeStatusResponse), new ComplexTypeInfo(typeof(SynchronizeStatusResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
                },
                -1760209475, () => new SynchronizeStatusResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Sync;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // No numeric fields are registered, so every index falls through to a default
                // Number.
                default: return default(Number);
            }
        }

        /// <summary>
        /// Reached through the interface, the struct is boxed, so Set changes that boxed instance
        /// rather than any unboxed copy; unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Sync = (SyncDifferences)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(Belsavio.DataModels.SyncRepository repository)
        {
            // When Sync is null neither repository is forwarded and the call does nothing.
            Sync?.SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            Sync?.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    foreach (var k in Sync.GetSyncDifferenceItems())
                    {
                        yield return k;
                    }
                }
            }
        }
    }
}
