/*
 * Defines the request and response records for a research upgrade call and registers each with
 * TypeRepository, so that fields can be read and written by index. The request carries a tree id,
 * a node id and an instant flag. The response wraps a single SyncDifferences value. Field access
 * goes through explicit IRecordAccessor and IRecordNumberAccessor members, whose switch indexes
 * must match the RecordFieldInfo order given at registration. Repositories handed to the response
 * are passed on to its Sync value, and its Items sequence lists that value's difference items.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    public struct UpgradeResearchRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int TreeId { get; set; }
        public int NodeId { get; set; }
        public bool Instantly { get; set; }

        public UpgradeResearchRequest(int treeId, int nodeId, bool instantly)
        {
            TreeId = treeId;
            NodeId = nodeId;
            Instantly = instantly;
        }

        /// <summary>
        /// Runs once, before the first call to a constructor with arguments or the first static
        /// member access; for a struct, default(UpgradeResearchRequest) alone does not trigger it.
        /// Indexes 0, 1 and 2 here are the ones the accessor switches below rely on.
        /// </summary>
        static UpgradeResearchRequest()
        {
            TypeRepository.Register(typeof(UpgradeResearchRequest), new ComplexTypeInfo(typeof(UpgradeResearchRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "tree_id", 0, true),
                new RecordFieldInfo(typeof(int), "node_id", 1, true),
                new RecordFieldInfo(typeof(bool), "instantly", 2, true),
            }, 1125479168, () => default(UpgradeResearchRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return TreeId;
                case 1: return NodeId;
                case 2: return Instantly;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)TreeId;
                case 1: return (Number)NodeId;
                case 2: return (Number)Instantly;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Called through the interface, this writes to the boxed copy, not to any unboxed variable
        /// the caller holds. The unboxing casts need the exact type, so a boxed long at index 0
        /// throws InvalidCastException. Unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: TreeId = (int)value; break;
                case 1: NodeId = (int)value; break;
                case 2: Instantly = (bool)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: TreeId = (int)value; break;
                case 1: NodeId = (int)value; break;
                case 2: Instantly = (bool)value; break;
            }
        }
    }

    public struct UpgradeResearchResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public UpgradeResearchResponse(SyncDifferences sync)
        {
            Sync = sync;
        }

        static UpgradeResearchResponse()
        {
            TypeRepository.Register(typeof(UpgradeResearchResponse), new ComplexTypeInfo(typeof(UpgradeResearchResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
            }, -1625306162, () => default(UpgradeResearchResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Sync;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) Sync = (SyncDifferences)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The response keeps no repository itself; with a null Sync the call does nothing.
            if (Sync != null) Sync.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // As an iterator on a struct, this works on a copy of the struct taken when Items
                // is read. A null Sync gives an empty sequence.
                if (Sync != null) foreach (var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems()) yield return item;
            }
        }
    }
}
