/*
 * Response record holding a colosseum-info difference and a general set of differences, readable
 * and writable by index like the request types. It forwards the sync and master repositories to
 * whichever members are non-null. The Items property exposes its contents as a flat sequence of
 * named difference items.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Repository;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;
    using System.Collections.Generic;

    public struct CancelColosseumTeleportResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<ColosseumInfo> ColosseumInfo { get; set; }
        public SyncDifferences Sync { get; set; }

        public CancelColosseumTeleportResponse(SyncDifference<ColosseumInfo> colosseumInfo, SyncDifferences sync)
        {
            ColosseumInfo = colosseumInfo;
            Sync = sync;
        }

        static CancelColosseumTeleportResponse()
        {
            // Indexes 0 and 1 in this metadata line up with the cases in Get and Set.
            TypeRepository.Register(typeof(CancelColosseumTeleportResponse), new ComplexTypeInfo(typeof(CancelColosseumTeleportResponse), new[] {
                new RecordFieldInfo(typeof(SyncDifference<ColosseumInfo>), "colosseum_info", 0, false),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false),
                }, -2047161737, () => new CancelColosseumTeleportResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return ColosseumInfo;
            case 1: return Sync;
            }
            return null;
        }

        /// <summary>
        /// Both fields are objects, so no numeric access exists and every index gets a default
        /// Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return new Number();
        }

        /// <summary>
        /// The struct is boxed when reached through IRecordAccessor, so Set changes the boxed copy,
        /// not a variable holding the original struct.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: ColosseumInfo = (SyncDifference<ColosseumInfo>)value; break;
            case 1: Sync = (SyncDifferences)value; break;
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
            if (ColosseumInfo != null) ColosseumInfo.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Only Sync receives the master repository; ColosseumInfo is passed the sync
            // repository alone.
            if (Sync != null) Sync.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // ColosseumInfo is yielded as one item named after the property, while Sync is
                // expanded into its own items. When both are set, the first item is ColosseumInfo.
                if (ColosseumInfo != null)
                    yield return new SyncDifferenceItem("ColosseumInfo", ColosseumInfo);
                if (Sync != null)
                    foreach (var item in Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
