/*
 * Wraps the sync differences produced by a scout in one SyncDifferences field, registered at index
 * 0 and reachable through IRecordAccessor. The SetRepository implementations store each repository
 * and forward it to Sync when present. Items exposes Sync's own items unchanged.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public partial class ScoutResponse
    {
        public SyncDifferences Sync { get; set; }
    }
    public partial class ScoutResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Assigned only in SetRepository.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public ScoutResponse()
        {
        }

        /// <summary>
        /// A null argument leaves Sync null; otherwise the response keeps a DeepClone copy, not the
        /// caller's object.
        /// </summary>
        public ScoutResponse(SyncDifferences sync)
        {
            if (sync != null) Sync = sync.DeepClone();
        }

        /// <summary>
        /// Goes through the constructor above, so the copy holds its own clone of Sync.
        /// </summary>
        public ScoutResponse(ScoutResponse x) : this(x.Sync)
        {
        }

        static ScoutResponse()
        {
            TypeRepository.Register(typeof(ScoutResponse), new ComplexTypeInfo(
                typeof(ScoutResponse), new[] {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0)
                }, 1574476645, New, null));
        }

        private static ScoutResponse New() => new ScoutResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Sync;
                default:
                    return default;
            }
        }

        /// <summary>
        /// An index other than 0 is ignored, and null clears Sync.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Sync = (SyncDifferences)value;
                    break;
            }
        }
        /// <summary>
        /// Forwarding is skipped while Sync is null, so a Sync assigned afterwards does not get
        /// this repository unless SetRepository is called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Yields nothing when Sync is null; otherwise yields exactly Sync's items, in their order.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null) foreach (var x in ((ISyncDifferenceResponse)Sync).Items) yield return x;
            }
        }
    }
}
