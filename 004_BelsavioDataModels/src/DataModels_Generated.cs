/*
 * Request and response records that each register a field table with TypeRepository in a static
 * constructor and expose those fields by index through IRecordAccessor. The indices passed to
 * RecordFieldInfo must match the case labels in Get and Set. Responses hold a single
 * SyncDifferences. They pass its Items through ISyncDifferenceResponse and forward injected
 * MasterRepository and SyncRepository instances to it. Copy constructors chain to the value
 * constructors, which store DeepClone results for non-null object fields. Value and nullable
 * fields are assigned as given.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Response whose only registered field, "sync" at index 0, is a SyncDifferences payload; it
    /// exposes that payload's items and relays injected repositories to it.
    /// </summary>
    public class UpgradeResearchResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Assigned only by the explicit IDependent implementations below, so these stay null until
        /// a repository is injected.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public SyncDifferences Sync
        {
            get;
            set;
        }
        public UpgradeResearchResponse()
        {
        }
        /// <summary>
        /// A null sync leaves Sync null; otherwise the response stores the DeepClone result, not
        /// the caller's instance.
        /// </summary>
        public UpgradeResearchResponse(SyncDifferences sync)
        {
            if (sync != null)
                this.Sync = sync.DeepClone<SyncDifferences>();
        }
        /// <summary>
        /// Chains to the SyncDifferences constructor, so the copy gets its own clone of x.Sync; a
        /// null x throws NullReferenceException when x.Sync is read.
        /// </summary>
        public UpgradeResearchResponse(UpgradeResearchResponse x)
            : this(x.Sync)
        {
        }
        /// <summary>
        /// Runs once, before the type is first used, and registers the field table plus a lambda
        /// that creates empty instances.
        /// </summary>
        static UpgradeResearchResponse()
        {
            TypeRepository.Register(typeof(UpgradeResearchResponse), new ComplexTypeInfo(typeof(UpgradeResearchResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, -688004114, () => new UpgradeResearchResponse(), null));
        }
        private static UpgradeResearchResponse New()
        {
            return new UpgradeResearchResponse();
        }
        /// <summary>
        /// Indices other than 0 return null, so callers cannot tell an unknown index from an unset
        /// Sync.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return this.Sync;

            }

            return null;
        }
        /// <summary>
        /// Indices other than 0 are ignored; a value that is not a SyncDifferences throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.Sync = (SyncDifferences)value;
                    break;

            }
        }
        /// <summary>
        /// The iterator is deferred, so Sync is read when enumeration starts, not when the property
        /// is fetched; a null Sync yields an empty sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
                    foreach (var x in ((ISyncDifferenceResponse)this.Sync).Items)
                        yield return x;
            }
        }
        /// <summary>
        /// Forwarding happens only if Sync is already set; a Sync assigned later through the setter
        /// or Set does not receive this repository here.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }
    }
    /// <summary>
    /// Request identifying a node within a tree for one valiant, registered as valiant_id, tree_id
    /// and node_id at indices 0, 1 and 2.
    /// </summary>
    public class UpgradeSkillRequest : IRecordAccessor
    {
        public Int32 ValiantId
        {
            get;
            set;
        }
        public Int32 TreeId
        {
            get;
            set;
        }
        public Int32 NodeId
        {
            get;
            set;
        }
        public UpgradeSkillRequest()
        {
        }
        public UpgradeSkillRequest(Int32 valiantId, Int32 treeId, Int32 nodeId)
        {
            this.ValiantId = valiantId;
            this.TreeId = treeId;
            this.NodeId = nodeId;
        }
        public UpgradeSkillRequest(UpgradeSkillRequest x)
            : this(x.ValiantId, x.TreeId, x.NodeId)
        {
        }
        static UpgradeSkillRequest()
        {
            TypeRepository.Register(typeof(UpgradeSkillRequest), new ComplexTypeInfo(typeof(UpgradeSkillRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.Int32), "valiant_id", 0), new RecordFieldInfo(typeof(System.Int32), "tree_id", 1), new RecordFieldInfo(typeof(System.Int32), "node_id", 2) }, 1668690899, () => new UpgradeSkillRequest(), null));
        }
        private static UpgradeSkillRequest New()
        {
            return new UpgradeSkillRequest();
        }
        /// <summary>
        /// Each Int32 comes back boxed as an object; indices outside 0 to 2 return null.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return this.ValiantId;
                case 1:
                    return this.TreeId;
                case 2:
                    return this.NodeId;

            }

            return null;
        }
        /// <summary>
        /// Unboxing needs a boxed Int32: null throws NullReferenceException, and a boxed Int64 such
        /// as 5L throws InvalidCastException even though the number would fit.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.ValiantId = (Int32)value;
                    break;
                case 1:
                    this.TreeId = (Int32)value;
                    break;
                case 2:
                    this.NodeId = (Int32)value;
                    break;

            }
        }
    }
    /// <summary>
    /// Same layout as UpgradeResearchResponse: one sync field at index 0, its items passed through
    /// and repositories handed down; only the registered type and integer differ.
    /// </summary>
    public class UpgradeSkillResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public SyncDifferences Sync
        {
            get;
            set;
        }
        public UpgradeSkillResponse()
        {
        }
        public UpgradeSkillResponse(SyncDifferences sync)
        {
            if (sync != null)
                this.Sync = sync.DeepClone<SyncDifferences>();
        }
        public UpgradeSkillResponse(UpgradeSkillResponse x)
            : this(x.Sync)
        {
        }
        static UpgradeSkillResponse()
        {
            TypeRepository.Register(typeof(UpgradeSkillResponse), new ComplexTypeInfo(typeof(UpgradeSkillResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, -1790841403, () => new UpgradeSkillResponse(), null));
        }
        private static UpgradeSkillResponse New()
        {
            return new UpgradeSkillResponse();
        }
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return this.Sync;

            }

            return null;
        }
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.Sync = (SyncDifferences)value;
                    break;

            }
        }
        /// <summary>
        /// Deferred like the other response: a null Sync at enumeration time gives no items.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
                    foreach (var x in ((ISyncDifferenceResponse)this.Sync).Items)
                        yield return x;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }
        /// <summary>
        /// The same SyncRepository is kept here and handed to Sync, so both refer to one instance;
        /// a Sync set later is not updated by this call.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }
    }
    /// <summary>
    /// Request with a use type, an optional option object and an optional quantity, registered at
    /// indices 0, 1 and 2.
    /// </summary>
    public class UseConsumableRequest : IRecordAccessor
    {
        public ItemUseType ItemUseType
        {
            get;
            set;
        }
        public ItemUseOption ItemUseOption
        {
            get;
            set;
        }
        public System.Nullable<Int32> Quantity
        {
            get;
            set;
        }
        public UseConsumableRequest()
        {
        }
        /// <summary>
        /// Only ItemUseOption is cloned; ItemUseType and Quantity are assigned directly, and a null
        /// option leaves the property null.
        /// </summary>
        public UseConsumableRequest(ItemUseType itemUseType, ItemUseOption itemUseOption, System.Nullable<Int32> quantity)
        {
            this.ItemUseType = itemUseType;
            if (itemUseOption != null)
                this.ItemUseOption = itemUseOption.DeepClone<ItemUseOption>();
            this.Quantity = quantity;
        }
        public UseConsumableRequest(UseConsumableRequest x)
            : this(x.ItemUseType, x.ItemUseOption, x.Quantity)
        {
        }
        static UseConsumableRequest()
        {
            // quantity is registered as Nullable<Int32>, so an absent quantity is held as null
            // rather than 0.
            TypeRepository.Register(typeof(UseConsumableRequest), new ComplexTypeInfo(typeof(UseConsumableRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ItemUseType), "item_use_type", 0), new RecordFieldInfo(typeof(ItemUseOption), "item_use_option", 1), new RecordFieldInfo(typeof(System.Nullable<Int32>), "quantity", 2) }, -2078354191, () => new UseConsumableRequest(), null));
        }
        private static UseConsumableRequest New()
        {
            return new UseConsumableRequest();
        }
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return this.ItemUseType;
                case 1:
                    return this.ItemUseOption;
                case 2:
                    return this.Quantity;

            }

            return null;
        }
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.ItemUseType = (ItemUseType)value;
                    break;
                case 1:
                    this.ItemUseOption = (ItemUseOption)value;
                    break;
                // Casting null to Nullable<Int32> succeeds and clears Quantity, whereas the Int32
                // casts in UpgradeSkillRequest would throw on null.
                case 2:
                    this.Quantity = (System.Nullable<Int32>)value;
                    break;

            }
        }
    }
    /// <summary>
    /// Request carrying one CollaborationCode, registered as code at index 0.
    /// </summary>
    public class ValidateCollaborationCodeRequest : IRecordAccessor
    {
        public CollaborationCode Code
        {
            get;
            set;
        }
        public ValidateCollaborationCodeRequest()
        {
        }
        /// <summary>
        /// Stores the DeepClone result rather than the caller's object; a null code leaves Code
        /// null.
        /// </summary>
        public ValidateCollaborationCodeRequest(CollaborationCode code)
        {
            if (code != null)
                this.Code = code.DeepClone<CollaborationCode>();
        }
        public ValidateCollaborationCodeRequest(ValidateCollaborationCodeRequest x)
            : this(x.Code)
        {
        }
        static ValidateCollaborationCodeRequest()
        {
            TypeRepository.Register(typeof(ValidateCollaborationCodeRequest), new ComplexTypeInfo(typeof(ValidateCollaborationCodeRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(CollaborationCode), "code", 0) }, 1437968592, () => new ValidateCollaborationCodeRequest(), null));
        }
        private static ValidateCollaborationCodeRequest New()
        {
            return new ValidateCollaborationCodeRequest();
        }
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return this.Code;

            }

            return null;
        }
        /// <summary>
        /// Unlike the constructor, Set assigns the given object without cloning it; indices other
        /// than 0 are ignored.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.Code = (CollaborationCode)value;
                    break;

            }
        }
    }
}
