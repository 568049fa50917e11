/*
 * Defines the request and response records for a skill upgrade call, each registered with
 * TypeRepository under a field list whose indexes the accessor switches follow. The request holds
 * a valiant id, a tree id and a node id, all int, so every field can be reached both as a boxed
 * object and as a Number. The response holds only a SyncDifferences value. It passes any
 * SyncRepository or MasterRepository it receives on to that value and exposes that value's
 * difference items through ISyncDifferenceResponse.Items.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    public struct UpgradeSkillRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int ValiantId { get; set; }
        public int TreeId { get; set; }
        public int NodeId { get; set; }

        public UpgradeSkillRequest(int valiantId, int treeId, int nodeId)
        {
            ValiantId = valiantId;
            TreeId = treeId;
            NodeId = nodeId;
        }

        static UpgradeSkillRequest()
        {
            // Registration lives in the static constructor, so it exists only after the struct's
            // static initialization has run. The factory returns default(UpgradeSkillRequest),
            // with all three ids zero.
            TypeRepository.Register(typeof(UpgradeSkillRequest), new ComplexTypeInfo(typeof(UpgradeSkillRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "valiant_id", 0, true),
                new RecordFieldInfo(typeof(int), "tree_id", 1, true),
                new RecordFieldInfo(typeof(int), "node_id", 2, true),
            }, -449793608, () => default(UpgradeSkillRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ValiantId;
                case 1: return TreeId;
                case 2: return NodeId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)ValiantId;
                case 1: return (Number)TreeId;
                case 2: return (Number)NodeId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ValiantId = (int)value; break;
                case 1: TreeId = (int)value; break;
                case 2: NodeId = (int)value; break;
            }
        }

        /// <summary>
        /// Indexes outside 0 to 2 are ignored. The conversion from Number to int is whatever
        /// explicit operator Number defines.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: ValiantId = (int)value; break;
                case 1: TreeId = (int)value; break;
                case 2: NodeId = (int)value; break;
            }
        }
    }

    public struct UpgradeSkillResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifferences Sync { get; set; }

        public UpgradeSkillResponse(SyncDifferences sync)
        {
            Sync = sync;
        }

        static UpgradeSkillResponse()
        {
            TypeRepository.Register(typeof(UpgradeSkillResponse), new ComplexTypeInfo(typeof(UpgradeSkillResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
            }, -2084254082, () => default(UpgradeSkillResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Sync;
            return null;
        }

        /// <summary>
        /// This is always default(Number), because the only field is a SyncDifferences and has no
        /// numeric form here. SetNumber below ignores its input for the same reason.
        /// </summary>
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
            // Both repository kinds are forwarded the same way. Nothing is stored on the struct,
            // so a Sync assigned later does not receive a repository.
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
                if (Sync != null) foreach (var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems()) yield return item;
            }
        }
    }
}
