/*
 * Defines serializable records for an equipment-suite swap response and a colosseum teleport
 * request and response, plus a generic SyncData<T> wrapper around an item array. Each type
 * registers its field layout with TypeRepository in a static constructor. Its index-based Get/Set
 * pair uses the same indices as that layout, so code driven by the registered layout can read and
 * write a record by field number. After a record is filled, callers pass in SyncRepository and
 * MasterRepository through IDependent.SetRepository, and the record forwards them to its non-null
 * members. The response types then expose their contents through ISyncDifferenceResponse.Items,
 * which flattens nested SyncDifferences into one sequence.
 */
using GeneratedCommon.Dependency;
using Belsavio;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Because this is a struct, Set called through IRecordAccessor boxes the value and changes
    /// only that box. A caller that fills the record through the interface must keep using the
    /// boxed reference or copy it back afterwards.
    /// </summary>
    public struct SwapEquipmentSuiteResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.EquipmentSuite>[] EquipmentSuites { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet> Resources { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant> Valiants { get; set; }
        public global::Belsavio.DataModels.SyncDifferences QuestRewards { get; set; }
        public SwapEquipmentSuiteResponse(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.EquipmentSuite>[] equipmentSuites, global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet> resources, global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant> valiants, global::Belsavio.DataModels.SyncDifferences questRewards)
        {
            EquipmentSuites = equipmentSuites;
            Resources = resources;
            Valiants = valiants;
            QuestRewards = questRewards;
        }
        static SwapEquipmentSuiteResponse()
        {
            // Each RecordFieldInfo pairs a property type with its wire name and the index used by
            // Get and Set, so the order here must match the switch cases below. The factory
            // returns default, so a fresh record starts with every property at its default value.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SwapEquipmentSuiteResponse), /*ComplexTypeInfo*/new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SwapEquipmentSuiteResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.EquipmentSuite>[]), "equipment_suites", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet>), "resources", 1, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant>), "valiants", 2, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "quest_rewards", 3, false) }, -753521504, () => default(SwapEquipmentSuiteResponse), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Indices 0 to 3 follow the registration above. Any other index returns null instead
            // of throwing; for example, Get(4) returns null.
            switch (index)
            {
                case 0: return this.EquipmentSuites;
                case 1: return this.Resources;
                case 2: return this.Valiants;
                case 3: return this.QuestRewards;
                default: return null;
            }
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // No property is numeric, so every index falls to the default case and returns
            // default(Number).
            switch (index)
            {
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Each cast fails with an exception when value does not match the property's type. An
            // index outside 0 to 3 is ignored without error.
            switch (index)
            {
                case 0:
                    EquipmentSuites = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.EquipmentSuite>[])value;
                    break;
                case 1:
                    Resources = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet>)value;
                    break;
                case 2:
                    Valiants = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant>)value;
                    break;
                case 3:
                    QuestRewards = (global::Belsavio.DataModels.SyncDifferences)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // The switch is empty because the record has no numeric fields, so every call does
            // nothing.
            switch (index)
            {
            }
        }
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The array is cast to IEnumerable and the single values to object. These casts decide
            // which SetRepository extension overload is bound for each member.
            if (EquipmentSuites != null) ((System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.EquipmentSuite>>)EquipmentSuites).SetRepository(repository);
            if (Resources != null) ((object)Resources).SetRepository(repository);
            if (Valiants != null) ((object)Valiants).SetRepository(repository);
            if (QuestRewards != null) ((object)QuestRewards).SetRepository(repository);
        }
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            // Resources is skipped here, so it receives only the sync repository from the overload
            // above.
            if (EquipmentSuites != null) ((System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.EquipmentSuite>>)EquipmentSuites).SetRepository(repository);
            if (Valiants != null) ((object)Valiants).SetRepository(repository);
            if (QuestRewards != null) ((object)QuestRewards).SetRepository(repository);
        }
        System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // The order of the yields is the order callers see: the three named differences
                // first, each tagged with its property name, then the items inside QuestRewards.
                // Because this is an iterator in a struct, it works on a copy of this taken when
                // the getter is called, so property changes made afterwards do not show up in that
                // sequence.
                if (EquipmentSuites != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("EquipmentSuites", EquipmentSuites);
                if (Resources != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Resources", Resources);
                if (Valiants != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Valiants", Valiants);
                // QuestRewards is not yielded as one item. It is cast to ISyncDifferenceResponse
                // and its own items are passed through, so its nested differences appear at the
                // same level as the named ones.
                if (QuestRewards != null) foreach (var item in global::GeneratedCommon.Repository.SyncDifferenceExtensions.GetSyncDifferenceItems((global::GeneratedCommon.Repository.ISyncDifferenceResponse)QuestRewards))
                {
                    yield return item;
                }
            }
        }

    }

    /// <summary>
    /// A class wrapper around an item array that also acts as an inventory-change argument
    /// describing the whole array. Unlike the structs, it keeps each repository it is given in a
    /// protected field that derived types can read.
    /// </summary>
    public class SyncData<T> : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>, global::WelneLio.Inventories.IInventoryItemChangedArg<T>
    {
        /// <summary>
        /// Assigned only by the matching SetRepository call below; it stays null until that call.
        /// </summary>
        protected SyncRepository _inventories;
        protected global::Belsavio.DataModels.MasterRepository _masters;
        public T[] Items { get; set; }
        /// <summary>
        /// A read-only view of _masters; it is null until the master repository has been set.
        /// </summary>
        private global::Belsavio.DataModels.MasterRepository MasterRepository { get { return _masters; } }
        /// <summary>
        /// The registered factory calls this constructor, and Items stays null until Set or the
        /// property assigns it.
        /// </summary>
        public SyncData()
        {
        }
        public SyncData(T[] items)
        {
            Items = items;
        }
        static SyncData()
        {
            // A static constructor runs once per constructed generic type, so SyncData<int> and
            // SyncData<string> each register their own entry, with T[] as the field type. The
            // factory uses new because this is a class, so the instance is a real object rather
            // than a default struct.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SyncData<T>), /*ComplexTypeInfo*/new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SyncData<T>), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(T[]), "items", 0, false) }, 1582513098, () => new global::Belsavio.DataModels.SyncData<T>(), null));
        }
        
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Items;
                default: return null;
            }
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A value that is not a T[] makes the cast throw. An index other than 0 is
                    // ignored.
                    Items = (T[])value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // The repository is stored before forwarding, so the field is set even when Items is
            // null. Viewing the array as IEnumerable<T> binds the enumerable overload of
            // SetRepository.
            if (Items != null) ((System.Collections.Generic.IEnumerable<T>)Items).SetRepository(repository);
        }
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            // This follows the same order as the sync overload: store the repository first, then
            // forward it to the items only when the array exists.
            _masters = repository;
            if (Items != null) ((System.Collections.Generic.IEnumerable<T>)Items).SetRepository(repository);
        }
        /// <summary>
        /// As a change argument, this reports no added or removed items. It gives the full current
        /// array through AllItems, with Action set to Other, a default Id and a default single
        /// Item. Consumers that read NewItems or OldItems get null, not an empty sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<T> global::WelneLio.Inventories.IInventoryItemChangedArg<T>.NewItems { get { return null; } }
        System.Collections.Generic.IEnumerable<T> global::WelneLio.Inventories.IInventoryItemChangedArg<T>.OldItems { get { return null; } }
        System.Collections.Generic.IEnumerable<T> global::WelneLio.Inventories.IInventoryItemChangedArg<T>.AllItems { get { return Items; } }
        global::WelneLio.Inventories.InventoryItemChangedAction global::WelneLio.Inventories.IInventoryItemChangedArg<T>.Action { get { return global::WelneLio.Inventories.InventoryItemChangedAction.Other; } }
        global::WelneLio.Inventories.Identity global::WelneLio.Inventories.IInventoryItemChangedArg<T>.Id { get { return default(global::WelneLio.Inventories.Identity); } }
        T global::WelneLio.Inventories.IInventoryItemChangedArg<T>.Item { get { return default(T); } }
    }

    /// <summary>
    /// A request record that carries only a login token. It takes no repositories and does not take
    /// part in sync difference enumeration.
    /// </summary>
    public struct SynchronizeColosseumTeleportRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public string LoginToken { get; set; }
        public SynchronizeColosseumTeleportRequest(string loginToken)
        {
            LoginToken = loginToken;
        }
        static SynchronizeColosseumTeleportRequest()
        {
            // This uses the same registration pattern as the responses: one string field, wire
            // name login_token, index 0. The default instance has a null token.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeColosseumTeleportRequest), /*ComplexTypeInfo*/new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SynchronizeColosseumTeleportRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 0, false) }, 1472880889, () => default(SynchronizeColosseumTeleportRequest), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.LoginToken;
                default: return null;
            }
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A non-string value throws InvalidCastException, while null is accepted and
                    // clears the token.
                    LoginToken = (string)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }


    }

    /// <summary>
    /// The response to the teleport request: an optional ColosseumInfo difference plus a general
    /// SyncDifferences bundle in Sync. Like the swap response, it is a struct, so Set through the
    /// interface affects only the boxed copy.
    /// </summary>
    public struct SynchronizeColosseumTeleportResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ColosseumInfo> ColosseumInfo { get; set; }
        public global::Belsavio.DataModels.SyncDifferences Sync { get; set; }
        public SynchronizeColosseumTeleportResponse(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ColosseumInfo> colosseumInfo, global::Belsavio.DataModels.SyncDifferences sync)
        {
            this.ColosseumInfo = colosseumInfo;
            this.Sync = sync;
        }
        static SynchronizeColosseumTeleportResponse()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeColosseumTeleportResponse), /*ComplexTypeInfo*/new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SynchronizeColosseumTeleportResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ColosseumInfo>), "colosseum_info", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 1, false) }, -650013481, () => default(SynchronizeColosseumTeleportResponse), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Indices follow the registration: 0 is ColosseumInfo and 1 is Sync. Any other
                // index returns null.
                case 0: return this.ColosseumInfo;
                case 1: return this.Sync;
                default: return null;
            }
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.ColosseumInfo = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ColosseumInfo>)value;
                    break;
                case 1:
                    Sync = (global::Belsavio.DataModels.SyncDifferences)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // ColosseumInfo receives only the sync repository, because the master overload below
            // forwards to Sync alone.
            if (this.ColosseumInfo != null) ((object)this.ColosseumInfo).SetRepository(repository);
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
        }
        System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // ColosseumInfo is yielded as one named item, and then Sync's items are flattened
                // after it. If both are null, the sequence is empty. For example, with
                // ColosseumInfo set and Sync holding two items, enumeration yields three items,
                // with ColosseumInfo first.
                if (this.ColosseumInfo != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("ColosseumInfo", this.ColosseumInfo);
                if (Sync != null) foreach (var item in global::GeneratedCommon.Repository.SyncDifferenceExtensions.GetSyncDifferenceItems((global::GeneratedCommon.Repository.ISyncDifferenceResponse)Sync))
                {
                    yield return item;
                }
            }
        }

    }
}
