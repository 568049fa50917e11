/*
 * Response record wrapping one set of sync differences. It exposes that set by index to the
 * serializer, forwards repositories to it, and lists its items through ISyncDifferenceResponse.
 * Each of these paths checks Sync for null first, so an empty response yields no items and ignores
 * repositories.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Repository;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    using System.Collections.Generic;

    public struct CancelJobResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public CancelJobResponse(SyncDifferences sync)
        {
            Sync = sync;
        }

        static CancelJobResponse()
        {
            TypeRepository.Register(typeof(CancelJobResponse), new ComplexTypeInfo(typeof(CancelJobResponse), new[] {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
                }, -843694266, () => new CancelJobResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return Sync;
            }
            return null;
        }

        /// <summary>
        /// Sync is not numeric, so GetNumber returns a default Number for any index and SetNumber
        /// below does nothing.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return new Number();
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // A value of another type throws InvalidCastException; null is stored, leaving Sync
            // unset.
            case 0: Sync = (SyncDifferences)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // This is the same forwarding as for the sync repository: both repository kinds reach
            // Sync when it is set.
            if (Sync != null) Sync.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // The items come straight from Sync.GetSyncDifferenceItems and are produced lazily
                // as the caller enumerates.
                if (Sync != null)
                    foreach (var item in Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
