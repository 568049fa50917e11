/*
 * Defines message records for four operations, ActivateInvitationCode, AddAllianceBoardItem,
 * AddBlacklist and AddBookmark, that a registry-driven serializer can read and write field by
 * field. Each class's static constructor registers a field table with TypeRepository, and each
 * table index matches a case in that class's explicit IRecordAccessor Get and Set switches. The
 * registry also receives a New factory, so it can create an empty instance and fill it through
 * Set. The two response classes also accept a MasterRepository and a SyncRepository through
 * IDependent, pass them on to their difference arrays, and list their non-null arrays through
 * ISyncDifferenceResponse.Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
namespace Belsavio.DataModels {
    /// <summary>
    /// Result of activating an invitation code: a message, a success flag, per-category inventory
    /// differences and a nested SyncDifferences block, each of which may be null.
    /// </summary>
    public class ActivateInvitationCodeResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
        /// <summary>
        /// Overwritten by each call to the MasterRepository SetRepository; not passed to the
        /// constructors.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public String Message { get; set; }
        public Boolean IsSuccess { get; set; }
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }
        public SyncDifference<Consumable>[] Consumables { get; set; }
        public SyncDifference<Equipment>[] Equipments { get; set; }
        public SyncDifference<Enhancer>[] Enhancers { get; set; }
        public SyncDifference<Material>[] Materials { get; set; }
        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }
        public SyncDifferences Sync { get; set; }
        public ActivateInvitationCodeResponse() {
        }
        /// <summary>
        /// Each non-null sequence is deep cloned into a new array, so later changes to the caller's
        /// elements do not reach this response. A null argument leaves its property null, and
        /// SetRepository and Items then skip it. Message and IsSuccess are assigned as given.
        /// </summary>
        public ActivateInvitationCodeResponse(String message, Boolean isSuccess, IEnumerable<SyncDifference<ParameterIndexedValue>> points, IEnumerable<SyncDifference<Consumable>> consumables, IEnumerable<SyncDifference<Equipment>> equipments, IEnumerable<SyncDifference<Enhancer>> enhancers, IEnumerable<SyncDifference<Material>> materials, IEnumerable<SyncDifference<TreasureBox>> treasureBoxes, SyncDifferences sync) {
            Message = message;
            IsSuccess = isSuccess;
            if (points != null) this.Points = points.Select(a => a.DeepClone()).ToArray();
            if (consumables != null) this.Consumables = consumables.Select(a => a.DeepClone()).ToArray();
            if (equipments != null) this.Equipments = equipments.Select(a => a.DeepClone()).ToArray();
            if (enhancers != null) this.Enhancers = enhancers.Select(a => a.DeepClone()).ToArray();
            if (materials != null) this.Materials = materials.Select(a => a.DeepClone()).ToArray();
            if (treasureBoxes != null) this.TreasureBoxes = treasureBoxes.Select(a => a.DeepClone()).ToArray();
            if (sync != null) this.Sync = sync.DeepClone();
        }
        /// <summary>
        /// Sends x's own arrays back through the value constructor, so the copy holds freshly
        /// cloned elements rather than shared ones. A null x throws NullReferenceException when its
        /// properties are read.
        /// </summary>
        public ActivateInvitationCodeResponse(ActivateInvitationCodeResponse x): this(x.Message, x.IsSuccess, x.Points, x.Consumables, x.Equipments, x.Enhancers, x.Materials, x.TreasureBoxes, x.Sync) {
        }
        static ActivateInvitationCodeResponse() {
            // The index in each entry must equal the matching case in Get and Set. For example,
            // "is_success" is index 1, and case 1 reads and writes IsSuccess. Reordering one side
            // without the other would route values into the wrong property or an invalid cast.
            TypeRepository.Register(typeof(ActivateInvitationCodeResponse), new ComplexTypeInfo(typeof(ActivateInvitationCodeResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(String), "message", 0), 
                new RecordFieldInfo(typeof(Boolean), "is_success", 1), 
                new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 2), 
                new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 3), 
                new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 4), 
                new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 5), 
                new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 6), 
                new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 7), 
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 8)
                }, 1825114966, New, null));
        }
        /// <summary>
        /// Parameterless factory handed to the registry above, which gives it a blank instance
        /// before fields are assigned through Set.
        /// </summary>
        private static ActivateInvitationCodeResponse New() {
            return new ActivateInvitationCodeResponse();
        }
        /// <summary>
        /// Indices outside 0 to 8 return null instead of throwing, so a caller cannot tell an
        /// unknown index from an unset reference field. IsSuccess comes back boxed.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
            case 0: return Message;
            case 1: return IsSuccess;
            case 2: return Points;
            case 3: return Consumables;
            case 4: return Equipments;
            case 5: return Enhancers;
            case 6: return Materials;
            case 7: return TreasureBoxes;
            case 8: return Sync;
            default: return null;
            }
        }
        /// <summary>
        /// Each cast is unchecked until it runs. A value of the wrong type throws
        /// InvalidCastException, and a null for index 1 throws NullReferenceException when unboxed
        /// to Boolean. Indices outside 0 to 8 are ignored without error.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
            case 0: Message = (String)value;
                break;
            case 1: IsSuccess = (Boolean)value;
                break;
            case 2: Points = (SyncDifference<ParameterIndexedValue>[])value;
                break;
            case 3: Consumables = (SyncDifference<Consumable>[])value;
                break;
            case 4: Equipments = (SyncDifference<Equipment>[])value;
                break;
            case 5: Enhancers = (SyncDifference<Enhancer>[])value;
                break;
            case 6: Materials = (SyncDifference<Material>[])value;
                break;
            case 7: TreasureBoxes = (SyncDifference<TreasureBox>[])value;
                break;
            case 8: Sync = (SyncDifferences)value;
                break;
            }
        }
        /// <summary>
        /// Stores the master repository and forwards it to the Consumables, Equipments, Enhancers,
        /// Materials and TreasureBoxes arrays and to Sync. Points is not given it here. Arrays
        /// assigned after this call do not receive the repository unless it is called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (Consumables != null) Consumables.SetRepository(repository);
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Enhancers != null) Enhancers.SetRepository(repository);
            if (Materials != null) Materials.SetRepository(repository);
            if (TreasureBoxes != null) TreasureBoxes.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        /// <summary>
        /// The sync repository reaches only Equipments, Enhancers and Sync. The two SetRepository
        /// methods are independent, and neither requires the other to run first.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Enhancers != null) Enhancers.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        /// <summary>
        /// An iterator, so the properties are read when the result is enumerated, not when Items is
        /// fetched. It yields one labelled entry per non-null array in declaration order, then
        /// flattens whatever Sync yields. With only Points and a Sync that yields two items set,
        /// the result has three entries: "Points" first, then Sync's two.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
            get {
                if (Points != null) yield return new SyncDifferenceItem(@"Points", Points);
                if (Consumables != null) yield return new SyncDifferenceItem(@"Consumables", Consumables);
                if (Equipments != null) yield return new SyncDifferenceItem(@"Equipments", Equipments);
                if (Enhancers != null) yield return new SyncDifferenceItem(@"Enhancers", Enhancers);
                if (Materials != null) yield return new SyncDifferenceItem(@"Materials", Materials);
                if (TreasureBoxes != null) yield return new SyncDifferenceItem(@"TreasureBoxes", TreasureBoxes);
                if (Sync != null) foreach (var x in ((ISyncDifferenceResponse)Sync).Items) yield return x;
            }
        }
    }
    
    /// <summary>
    /// Request for a new alliance board post. It holds only plain values, so it needs no repository
    /// wiring.
    /// </summary>
    public class AddAllianceBoardItemRequest : IRecordAccessor {
        public String Subject { get; set; }
        public String Body { get; set; }
        public Boolean IsImportant { get; set; }
        public AddAllianceBoardItemRequest() {
        }
        /// <summary>
        /// Strings are immutable, so assigning them directly gives the same independence that the
        /// cloning in other constructors gives.
        /// </summary>
        public AddAllianceBoardItemRequest(String subject, String body, Boolean isImportant) {
            Subject = subject;
            Body = body;
            IsImportant = isImportant;
        }
        public AddAllianceBoardItemRequest(AddAllianceBoardItemRequest x): this(x.Subject, x.Body, x.IsImportant) {
        }
        /// <summary>
        /// C# runs this once, before the first instance is created or a static member is used, so
        /// the layout is registered only after the type has been touched.
        /// </summary>
        static AddAllianceBoardItemRequest() {
            TypeRepository.Register(typeof(AddAllianceBoardItemRequest), new ComplexTypeInfo(typeof(AddAllianceBoardItemRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(String), "subject", 0), 
                new RecordFieldInfo(typeof(String), "body", 1), 
                new RecordFieldInfo(typeof(Boolean), "is_important", 2)
                }, -1668578016, New, null));
        }
        private static AddAllianceBoardItemRequest New() {
            return new AddAllianceBoardItemRequest();
        }
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
            case 0: return Subject;
            case 1: return Body;
            case 2: return IsImportant;
            default: return null;
            }
        }
        /// <summary>
        /// A null for index 2 throws NullReferenceException when unboxed to Boolean, and unknown
        /// indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
            case 0: Subject = (String)value;
                break;
            case 1: Body = (String)value;
                break;
            case 2: IsImportant = (Boolean)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// Request to add one user, identified by UserId, to a blacklist.
    /// </summary>
    public class AddBlacklistRequest : IRecordAccessor {
        public Int32 UserId { get; set; }
        public AddBlacklistRequest() {
        }
        public AddBlacklistRequest(Int32 userId) {
            UserId = userId;
        }
        public AddBlacklistRequest(AddBlacklistRequest x): this(x.UserId) {
        }
        static AddBlacklistRequest() {
            TypeRepository.Register(typeof(AddBlacklistRequest), new ComplexTypeInfo(typeof(AddBlacklistRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "user_id", 0)
                }, 2066489480, New, null));
        }
        private static AddBlacklistRequest New() {
            return new AddBlacklistRequest();
        }
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
            case 0: return UserId;
            default: return null;
            }
        }
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
            // Unboxing needs an exact boxed Int32. A boxed Int64 or Int16 throws
            // InvalidCastException even when its value would fit.
            case 0: UserId = (Int32)value;
                break;
            }
        }
    }
    
    /// <summary>
    /// Response to adding a blacklist entry. It carries the resulting list differences for user
    /// outlines and follows the same repository and Items pattern as
    /// ActivateInvitationCodeResponse.
    /// </summary>
    public class AddBlacklistResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public SyncDifference<UserOutline>[] BlacklistUsers { get; set; }
        public AddBlacklistResponse() {
        }
        /// <summary>
        /// A null sequence leaves BlacklistUsers null. Otherwise each element is deep cloned into a
        /// new array.
        /// </summary>
        public AddBlacklistResponse(IEnumerable<SyncDifference<UserOutline>> blacklistUsers) {
            if (blacklistUsers != null) this.BlacklistUsers = blacklistUsers.Select(a => a.DeepClone()).ToArray();
        }
        public AddBlacklistResponse(AddBlacklistResponse x): this(x.BlacklistUsers) {
        }
        static AddBlacklistResponse() {
            TypeRepository.Register(typeof(AddBlacklistResponse), new ComplexTypeInfo(typeof(AddBlacklistResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SyncDifference<UserOutline>[]), "blacklist_users", 0)
                }, -7714022, New, null));
        }
        private static AddBlacklistResponse New() {
            return new AddBlacklistResponse();
        }
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
            case 0: return BlacklistUsers;
            default: return null;
            }
        }
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
            case 0: BlacklistUsers = (SyncDifference<UserOutline>[])value;
                break;
            }
        }
        /// <summary>
        /// Unlike the larger response, BlacklistUsers receives both the master and the sync
        /// repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (BlacklistUsers != null) BlacklistUsers.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            if (BlacklistUsers != null) BlacklistUsers.SetRepository(repository);
        }
        /// <summary>
        /// Yields at most one entry, labelled "BlacklistUsers", and none when the array is null.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
            get {
                if (BlacklistUsers != null) yield return new SyncDifferenceItem(@"BlacklistUsers", BlacklistUsers);
            }
        }
    }
    
    /// <summary>
    /// Request to save a named bookmark of a given type at a global position.
    /// </summary>
    public class AddBookmarkRequest : IRecordAccessor {
        public String Name { get; set; }
        public BookmarkType Type { get; set; }
        public GlobalPosition Position { get; set; }
        public AddBookmarkRequest() {
        }
        public AddBookmarkRequest(String name, BookmarkType type, GlobalPosition position) {
            Name = name;
            Type = type;
            // Position is deep cloned so the caller can reuse or change its object afterwards. A
            // null position stays null.
            if (position != null) this.Position = position.DeepClone();
        }
        public AddBookmarkRequest(AddBookmarkRequest x): this(x.Name, x.Type, x.Position) {
        }
        static AddBookmarkRequest() {
            TypeRepository.Register(typeof(AddBookmarkRequest), new ComplexTypeInfo(typeof(AddBookmarkRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(String), "name", 0), 
                new RecordFieldInfo(typeof(BookmarkType), "type", 1), 
                new RecordFieldInfo(typeof(GlobalPosition), "position", 2)
                }, -1430944484, New, null));
        }
        private static AddBookmarkRequest New() {
            return new AddBookmarkRequest();
        }
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
            case 0: return Name;
            case 1: return Type;
            case 2: return Position;
            default: return null;
            }
        }
        /// <summary>
        /// A null or wrongly typed value for index 1 throws during the cast to BookmarkType.
        /// Reference fields accept null.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
            case 0: Name = (String)value;
                break;
            case 1: Type = (BookmarkType)value;
                break;
            case 2: Position = (GlobalPosition)value;
                break;
            }
        }
    }
}
