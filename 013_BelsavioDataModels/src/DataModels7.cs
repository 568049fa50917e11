/*
 * Six request and response records are defined here, each a struct that registers its field layout
 * with TypeRepository in a static constructor and exposes its properties through index-based
 * accessors. The registered index of each field matches the case labels in Get and Set, and the
 * final RecordFieldInfo flag is true exactly for the bool, int and enum fields that GetNumber and
 * SetNumber also serve. Response types that hold sync differences pass repositories down to their
 * non-null difference arrays through IDependent. They also list those arrays through
 * ISyncDifferenceResponse.Items.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
    /// <summary>
    /// Reply to activating an invitation code: a message, a success flag, one difference array per
    /// item category, and a nested SyncDifferences whose own items are appended to this record's
    /// items.
    /// </summary>
    public struct ActivateInvitationCodeResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
        , IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Registers nine fields under indexes 0 to 8; only is_success is flagged numeric. The
        /// factory lambda returns default, so a freshly created record has every array, Message and
        /// Sync set to null and IsSuccess set to false.
        /// </summary>
        static ActivateInvitationCodeResponse()
        {
            TypeRepository.Register(typeof(ActivateInvitationCodeResponse), new ComplexTypeInfo(
                typeof(ActivateInvitationCodeResponse), 
                new[]
                {
                    new RecordFieldInfo(typeof(string), "message", 0, false), 
                    new RecordFieldInfo(typeof(bool), "is_success", 1, true), 
                    new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 2, false), 
                    new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 3, false), 
                    new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 4, false), 
                    new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 5, false), 
                    new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 6, false), 
                    new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 7, false), 
                    new RecordFieldInfo(typeof(SyncDifferences), "sync", 8, false)
                },
                793906736,
                () => default(ActivateInvitationCodeResponse),
                null
            ));
        }
    
        public string Message { get; set; }
        
        public bool IsSuccess { get; set; }
        
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }
        
        public SyncDifference<Consumable>[] Consumables { get; set; }
        
        public SyncDifference<Equipment>[] Equipments { get; set; }
        
        public SyncDifference<Enhancer>[] Enhancers { get; set; }
        
        public SyncDifference<Material>[] Materials { get; set; }
        
        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }
        
        public SyncDifferences Sync { get; set; }
        
        /// <summary>
        /// Stores the given arrays by reference, so later changes to a caller's array show through
        /// this record.
        /// </summary>
        public ActivateInvitationCodeResponse(string message, bool isSuccess, SyncDifference<ParameterIndexedValue>[] points, SyncDifference<Consumable>[] consumables, SyncDifference<Equipment>[] equipments, SyncDifference<Enhancer>[] enhancers, SyncDifference<Material>[] materials, SyncDifference<TreasureBox>[] treasureBoxes, SyncDifferences sync)
        {
            Message = message;
            IsSuccess = isSuccess;
            Points = points;
            Consumables = consumables;
            Equipments = equipments;
            Enhancers = enhancers;
            Materials = materials;
            TreasureBoxes = treasureBoxes;
            Sync = sync;
        }
    
        #region Reflection
        #pragma warning disable 1591
        #pragma warning disable 168
	/// <summary>
	/// Returns the property for a registered index, boxing IsSuccess. An unknown index returns
	/// null, which callers cannot tell apart from a field that is simply null.
	/// </summary>
	object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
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
        /// Only index 1 is numeric here; every other index, including valid ones such as 0, yields
        /// default(Number) rather than an error.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (Number)IsSuccess;
                default: return default(Number);
            }
        }


        /// <summary>
        /// Each case casts to the field's declared type, so a value of the wrong type throws
        /// InvalidCastException, and null for index 1 throws because it cannot unbox to bool.
        /// Unknown indexes are ignored. Because this is a struct, a call through an IRecordAccessor
        /// reference changes only the boxed copy, which the caller must read back.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Message = (string)value; break;
                case 1: IsSuccess = (bool)value; break;
                case 2: Points = (SyncDifference<ParameterIndexedValue>[])value; break;
                case 3: Consumables = (SyncDifference<Consumable>[])value; break;
                case 4: Equipments = (SyncDifference<Equipment>[])value; break;
                case 5: Enhancers = (SyncDifference<Enhancer>[])value; break;
                case 6: Materials = (SyncDifference<Material>[])value; break;
                case 7: TreasureBoxes = (SyncDifference<TreasureBox>[])value; break;
                case 8: Sync = (SyncDifferences)value; break;
            }
        }

        /// <summary>
        /// Converts the Number back to bool with Number's explicit conversion; indexes other than 1
        /// are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: IsSuccess = (bool)value; return;
            }
        }

        #pragma warning restore 1591
        #pragma warning restore 168

        #endregion Reflection

        /// <summary>
        /// Only Equipments, Enhancers and Sync receive the sync repository; Points, Consumables,
        /// Materials and TreasureBoxes are left untouched. Null members are skipped, so calling
        /// this before the arrays are filled does nothing for them.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Equipments != null)
                Equipments.SetRepository<SyncDifference<Equipment>, SyncRepository>(repository);
            if (Enhancers != null)
                Enhancers.SetRepository<SyncDifference<Enhancer>, SyncRepository>(repository);
            if (Sync != null)
                Sync.SetRepository(repository);
        }

        /// <summary>
        /// Every category array except Points, plus Sync, receives the master repository; Points is
        /// not wired to either repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Consumables != null)
                Consumables.SetRepository<SyncDifference<Consumable>, MasterRepository>(repository);
            if (Equipments != null)
                Equipments.SetRepository<SyncDifference<Equipment>, MasterRepository>(repository);
            if (Enhancers != null)
                Enhancers.SetRepository<SyncDifference<Enhancer>, MasterRepository>(repository);
            if (Materials != null)
                Materials.SetRepository<SyncDifference<Material>, MasterRepository>(repository);
            if (TreasureBoxes != null)
                TreasureBoxes.SetRepository<SyncDifference<TreasureBox>, MasterRepository>(repository);
            if (Sync != null)
                Sync.SetRepository(repository);
        }

        /// <summary>
        /// Yields lazily in a fixed order, one item per non-null array, followed by whatever Sync
        /// produces. As an iterator on a struct, it works on a copy of the record taken when the
        /// getter runs, so later property changes are not seen by an enumeration already started.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Items are labelled with the PascalCase property names, not the snake_case names
                // used at registration. An empty but non-null array still produces an item.
                if (Points != null) yield return new SyncDifferenceItem(
                    "Points", Points);
                if (Consumables != null) yield return new SyncDifferenceItem(
                    "Consumables", Consumables);
                if (Equipments != null) yield return new SyncDifferenceItem(
                    "Equipments", Equipments);
                if (Enhancers != null) yield return new SyncDifferenceItem(
                    "Enhancers", Enhancers);
                if (Materials != null) yield return new SyncDifferenceItem(
                    "Materials", Materials);
                if (TreasureBoxes != null) yield return new SyncDifferenceItem(
                    "TreasureBoxes", TreasureBoxes);
                // Sync is flattened rather than yielded as one item, so a consumer sees its
                // entries mixed in after TreasureBoxes.
                if (Sync != null)
                {
                    foreach (var item in Sync.GetSyncDifferenceItems())
                        yield return item;
                }
            }
        }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Request to post an item on an alliance board: subject and body text plus an importance flag.
    /// </summary>
    public struct AddAllianceBoardItemRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Three fields; only is_important at index 2 is flagged numeric, matching the single case
        /// in GetNumber and SetNumber.
        /// </summary>
        static AddAllianceBoardItemRequest()
        {
            TypeRepository.Register(typeof(AddAllianceBoardItemRequest), new ComplexTypeInfo(
                typeof(AddAllianceBoardItemRequest), 
                new[]
                {
                    new RecordFieldInfo(typeof(string), "subject", 0, false), 
                    new RecordFieldInfo(typeof(string), "body", 1, false), 
                    new RecordFieldInfo(typeof(bool), "is_important", 2, true)
                },
                -2080055576,
                () => default(AddAllianceBoardItemRequest),
                null
            ));
        }
    
        public string Subject { get; set; }
        
        public string Body { get; set; }
        
        public bool IsImportant { get; set; }
        
        public AddAllianceBoardItemRequest(string subject, string body, bool isImportant)
        {
            Subject = subject;
            Body = body;
            IsImportant = isImportant;
        }
    
        #region Reflection
        #pragma warning disable 1591
        #pragma warning disable 168
	/// <summary>
	/// Unknown indexes return null; IsImportant is returned boxed.
	/// </summary>
	object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Subject;
                case 1: return Body;
                case 2: return IsImportant;
                default: return null;
            }
        }

        /// <summary>
        /// Index 2 is the only numeric field; indexes 0 and 1 hold strings and fall through to
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 2: return (Number)IsImportant;
                default: return default(Number);
            }
        }


        /// <summary>
        /// A null value is accepted for the string fields but throws for index 2, since null cannot
        /// unbox to bool.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Subject = (string)value; break;
                case 1: Body = (string)value; break;
                case 2: IsImportant = (bool)value; break;
            }
        }

        /// <summary>
        /// Other indexes are silently ignored, so a numeric write aimed at a string field leaves
        /// the record unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 2: IsImportant = (bool)value; return;
            }
        }

        #pragma warning restore 1591
        #pragma warning restore 168

        #endregion Reflection

    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Request to blacklist one user, identified only by an int id.
    /// </summary>
    public struct AddBlacklistRequest : IRecordAccessor, IRecordNumberAccessor
    {
        static AddBlacklistRequest()
        {
            // The single field user_id is flagged numeric, so index 0 is served both by Get and
            // Set and by GetNumber and SetNumber.
            TypeRepository.Register(typeof(AddBlacklistRequest), new ComplexTypeInfo(
                typeof(AddBlacklistRequest), 
                new[]
                {
                    new RecordFieldInfo(typeof(int), "user_id", 0, true)
                },
                -1261563305,
                () => default(AddBlacklistRequest),
                null
            ));
        }
    
        public int UserId { get; set; }
        
        public AddBlacklistRequest(int userId)
        {
            UserId = userId;
        }
    
        #region Reflection
        #pragma warning disable 1591
        #pragma warning disable 168
	/// <summary>
	/// Returns the id boxed as int; any index other than 0 yields null.
	/// </summary>
	object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return UserId;
                default: return null;
            }
        }

        /// <summary>
        /// Converts the id with Number's explicit int conversion; for example, a UserId of 42
        /// yields the Number built from 42.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)UserId;
                default: return default(Number);
            }
        }


        /// <summary>
        /// The value must be a boxed int; a boxed long or short throws InvalidCastException even if
        /// it would fit.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: UserId = (int)value; break;
            }
        }

        /// <summary>
        /// Narrows the Number to int through Number's explicit conversion, so the result depends on
        /// how Number handles values outside the int range.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: UserId = (int)value; return;
            }
        }

        #pragma warning restore 1591
        #pragma warning restore 168

        #endregion Reflection

    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Reply to a blacklist addition: the changed blacklist entries as a difference array, with no
    /// numeric fields.
    /// </summary>
    public struct AddBlacklistResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
        , IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        static AddBlacklistResponse()
        {
            // One field, blacklist_users, not flagged numeric, which is why GetNumber and
            // SetNumber have no cases.
            TypeRepository.Register(typeof(AddBlacklistResponse), new ComplexTypeInfo(
                typeof(AddBlacklistResponse), 
                new[]
                {
                    new RecordFieldInfo(typeof(SyncDifference<UserOutline>[]), "blacklist_users", 0, false)
                },
                74969947,
                () => default(AddBlacklistResponse),
                null
            ));
        }
    
        public SyncDifference<UserOutline>[] BlacklistUsers { get; set; }
        
        public AddBlacklistResponse(SyncDifference<UserOutline>[] blacklistUsers)
        {
            BlacklistUsers = blacklistUsers;
        }
    
        #region Reflection
        #pragma warning disable 1591
        #pragma warning disable 168
	object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return BlacklistUsers;
                default: return null;
            }
        }

        /// <summary>
        /// Has no numeric field, so every index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(Number);
            }
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: BlacklistUsers = (SyncDifference<UserOutline>[])value; break;
            }
        }

        /// <summary>
        /// Deliberately empty: with no numeric field, no numeric write can change this record.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #pragma warning restore 1591
        #pragma warning restore 168

        #endregion Reflection

        /// <summary>
        /// Both repository kinds are forwarded to the same array; a null array is skipped, so
        /// nothing happens before the field is set.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (BlacklistUsers != null)
                BlacklistUsers.SetRepository<SyncDifference<UserOutline>, SyncRepository>(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (BlacklistUsers != null)
                BlacklistUsers.SetRepository<SyncDifference<UserOutline>, MasterRepository>(repository);
        }

        /// <summary>
        /// Yields at most one item, and only when BlacklistUsers is non-null.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (BlacklistUsers != null) yield return new SyncDifferenceItem(
                    "BlacklistUsers", BlacklistUsers);
            }
        }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Request to create a bookmark: a name, a BookmarkType and a GlobalPosition.
    /// </summary>
    public struct AddBookmarkRequest : IRecordAccessor, IRecordNumberAccessor
    {
        static AddBookmarkRequest()
        {
            // Only the enum field type at index 1 is flagged numeric; the position is stored as a
            // whole value and is reached only through Get and Set.
            TypeRepository.Register(typeof(AddBookmarkRequest), new ComplexTypeInfo(
                typeof(AddBookmarkRequest), 
                new[]
                {
                    new RecordFieldInfo(typeof(string), "name", 0, false), 
                    new RecordFieldInfo(typeof(BookmarkType), "type", 1, true), 
                    new RecordFieldInfo(typeof(GlobalPosition), "position", 2, false)
                },
                -1230098695,
                () => default(AddBookmarkRequest),
                null
            ));
        }
    
        public string Name { get; set; }
        
        public BookmarkType Type { get; set; }
        
        public GlobalPosition Position { get; set; }
        
        public AddBookmarkRequest(string name, BookmarkType type, GlobalPosition position)
        {
            Name = name;
            Type = type;
            Position = position;
        }
    
        #region Reflection
        #pragma warning disable 1591
        #pragma warning disable 168
	object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return Type;
                case 2: return Position;
                default: return null;
            }
        }

        /// <summary>
        /// The enum is widened to int before conversion, so the number is the member's underlying
        /// value; for example, a member with value 3 gives the Number from 3.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (Number)(int)Type;
                default: return default(Number);
            }
        }


        /// <summary>
        /// The Type case needs a boxed BookmarkType; a boxed plain int throws InvalidCastException
        /// here, whereas SetNumber accepts numbers.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Name = (string)value; break;
                case 1: Type = (BookmarkType)value; break;
                case 2: Position = (GlobalPosition)value; break;
            }
        }

        /// <summary>
        /// Converts Number to int and then to BookmarkType. C# enum casts do not validate, so any
        /// int is stored even if no named member has that value.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: Type = (BookmarkType)(int)value; return;
            }
        }

        #pragma warning restore 1591
        #pragma warning restore 168

        #endregion Reflection

    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Reply to a bookmark addition holding a single difference rather than an array. Unlike the
    /// other responses, it implements no IDependent, so no repository is passed to Bookmarks.
    /// </summary>
    public struct AddBookmarkResponse : IRecordAccessor, IRecordNumberAccessor, ISyncDifferenceResponse
    {
        static AddBookmarkResponse()
        {
            // Registers one non-numeric field, bookmarks, at index 0 with the type
            // SyncDifference<Bookmark> itself, not an array of it.
            TypeRepository.Register(typeof(AddBookmarkResponse), new ComplexTypeInfo(
                typeof(AddBookmarkResponse), 
                new[]
                {
                    new RecordFieldInfo(typeof(SyncDifference<Bookmark>), "bookmarks", 0, false)
                },
                -506554526,
                () => default(AddBookmarkResponse),
                null
            ));
        }
    
        public SyncDifference<Bookmark> Bookmarks { get; set; }
        
        public AddBookmarkResponse(SyncDifference<Bookmark> bookmarks)
        {
            Bookmarks = bookmarks;
        }
    
        #region Reflection
        #pragma warning disable 1591
        #pragma warning disable 168
	object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Bookmarks;
                default: return null;
            }
        }

        /// <summary>
        /// Has no numeric field, so every index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(Number);
            }
        }


        /// <summary>
        /// Requires a value castable to SyncDifference&lt;Bookmark&gt;; unknown indexes are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Bookmarks = (SyncDifference<Bookmark>)value; break;
            }
        }

        /// <summary>
        /// Empty because the record has no numeric field; every numeric write is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #pragma warning restore 1591
        #pragma warning restore 168

        #endregion Reflection

        /// <summary>
        /// Yields one item wrapping the single difference when Bookmarks is non-null, and nothing
        /// otherwise.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Bookmarks != null) yield return new SyncDifferenceItem(
                    "Bookmarks", Bookmarks);
            }
        }
    }
}
