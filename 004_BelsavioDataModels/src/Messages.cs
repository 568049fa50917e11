/*
 * Defines request and response message records whose fields can be read and written both as
 * properties and by numeric index. Each class's static constructor registers a field table (type,
 * snake_case wire name, index) and a parameterless factory with TypeRepository, so code holding
 * only a type can create an empty instance through New and fill it with IRecordAccessor.Set, using
 * the same indices that Get reads. Response classes wrap a SyncDifferences, remember the
 * repositories handed to them through IDependent.SetRepository and forward them to their nested
 * records, and expose the nested sync items through ISyncDifferenceResponse. Request classes carry
 * only plain values and take no repositories.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels {
    /// <summary>
    /// Response holding only a sync payload; its repository forwarding and Items enumeration follow
    /// the same pattern as the other response classes here.
    /// </summary>
    public class CompleteJobInstantlyResponse: global::GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse {

        /// <summary>
        /// Null until the MasterRepository overload of SetRepository runs; a new instance,
        /// including one made by the copy constructor, starts without it.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        
        /// <summary>
        /// The public setter stores the value as given, without the DeepClone call the constructor
        /// makes, and a repository set earlier is not pushed into a value assigned afterwards, so
        /// call SetRepository again after replacing Sync.
        /// </summary>
        public SyncDifferences Sync { get; set; }

        public CompleteJobInstantlyResponse()
        {
        }
        
        public CompleteJobInstantlyResponse(SyncDifferences sync)
        {
            // A null argument leaves Sync null instead of passing null to DeepClone.
            if (sync != null) Sync = global::GeneratedCommon.Reflection.ClonerExtensions.DeepClone(sync);
        }
        /// <summary>
        /// Reads x.Sync, so a null x throws NullReferenceException; the protected repository fields
        /// are not carried over.
        /// </summary>
        public CompleteJobInstantlyResponse(CompleteJobInstantlyResponse x) : this(x.Sync)
        {
        }

        /// <summary>
        /// Runs once, when the class is first used, so the registration happens then rather than at
        /// program start.
        /// </summary>
        static CompleteJobInstantlyResponse()
        {
            // Each RecordFieldInfo index must match a case in Get and Set below; a field added
            // here without matching cases would read as null and ignore writes.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(CompleteJobInstantlyResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(CompleteJobInstantlyResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 0), 
            }, -41262208, New, null));
        }

        /// <summary>
        /// Factory handed to the registration, giving an instance with every property at its
        /// default.
        /// </summary>
        private static CompleteJobInstantlyResponse New()
        {
            return new CompleteJobInstantlyResponse();
        }
        
        /// <summary>
        /// An index with no case returns null instead of throwing, which is indistinguishable from
        /// a Sync that is null.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return Sync;
            }

            return null;
        }
        
        /// <summary>
        /// An index with no case is silently ignored; a value of the wrong type throws
        /// InvalidCastException at the cast.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    Sync = (SyncDifferences)value;
                    break;
            }
        }
        
        /// <summary>
        /// Stores the repository first, then forwards it to Sync only when Sync is non-null, so a
        /// later assignment to Sync does not receive it.
        /// </summary>
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }
        
        /// <summary>
        /// As an iterator, this body runs only when the sequence is enumerated, so it reads
        /// whatever Sync holds at that time and yields an empty sequence when Sync is null.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // The explicit cast requires SyncDifferences to implement ISyncDifferenceResponse;
                // otherwise enumeration throws InvalidCastException.
                if (Sync != null) foreach (var item in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return item;
            }
        }
    }

  
    /// <summary>
    /// Request with six plain fields and no repository links, so it implements only
    /// IRecordAccessor.
    /// </summary>
    public class CreateAllianceRequest: global::GeneratedCommon.Reflection.IRecordAccessor {
        public string Name { get; set; }
        public string Tag { get; set; }
        public string Description { get; set; }
        public int IconId { get; set; }
        public string LanguageCode { get; set; }
        /// <summary>
        /// Nullable so that leaving the flag unset (null) is kept distinct from an explicit false.
        /// </summary>
        public bool? RequiresApproval { get; set; }

        public CreateAllianceRequest()
        {
        }
        
        /// <summary>
        /// Assigns each argument directly with no null checks, so null strings are stored as given.
        /// </summary>
        public CreateAllianceRequest(string name, string tag, string description, int iconId, string languageCode, bool? requiresApproval)
        {
          Name = name;
          Tag = tag;
          Description = description;
          IconId = iconId;
          LanguageCode = languageCode;
          RequiresApproval = requiresApproval;
        }
        /// <summary>
        /// Copies property by property through the main constructor; a null x throws
        /// NullReferenceException.
        /// </summary>
        public CreateAllianceRequest(CreateAllianceRequest x) : this(x.Name, x.Tag, x.Description, x.IconId, x.LanguageCode, x.RequiresApproval)
        {
        }

        static CreateAllianceRequest()
        {
            // Six entries with indices 0 to 5, in the same order as the cases in Get and Set.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(CreateAllianceRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(CreateAllianceRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 0), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "tag", 1), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 2), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "icon_id", 3), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_code", 4), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "requires_approval", 5), 
            }, 1542024496, New, null));
        }
        
        private static CreateAllianceRequest New()
        {
            return new CreateAllianceRequest();
        }
        
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return Name;
                case 1:
                    return Tag;
                case 2:
                    return Description;
                case 3:
                    // The int is boxed on return, so a caller must unbox it as int, not as another
                    // numeric type.
                    return IconId;
                case 4:
                    return LanguageCode;
                case 5:
                    return RequiresApproval;
            }

            return null;
        }
        
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    Name = (string)value;
                    break;
                case 1:
                    Tag = (string)value;
                    break;
                case 2:
                    Description = (string)value;
                    break;
                case 3:
                    // Unboxing needs a boxed int exactly: a boxed long throws InvalidCastException
                    // and null throws NullReferenceException, while the string cases above accept
                    // null.
                    IconId = (int)value;
                    break;
                case 4:
                    LanguageCode = (string)value;
                    break;
                case 5:
                    // Unlike the IconId case, null is accepted here and clears the flag.
                    RequiresApproval = (bool?)value;
                    break;
            }
        }
    }
    
    /// <summary>
    /// Response carrying alliance details and a sync payload; both nested records receive the
    /// repositories and go through DeepClone in the constructor.
    /// </summary>
    public class CreateAllianceResponse: global::GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse {

        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        
        /// <summary>
        /// Like Sync, assigning this after SetRepository leaves the new value without the
        /// repositories.
        /// </summary>
        public AllianceDetail AllianceDetail { get; set; }
        public SyncDifferences Sync { get; set; }

        public CreateAllianceResponse()
        {
        }
        
        public CreateAllianceResponse(AllianceDetail allianceDetail, SyncDifferences sync)
        {
          // Each argument is checked on its own, so a null alliance detail with a non-null sync
          // still sets Sync, and the reverse also holds.
          if (allianceDetail != null) this.AllianceDetail = global::GeneratedCommon.Reflection.ClonerExtensions.DeepClone(allianceDetail);
            if (sync != null) Sync = global::GeneratedCommon.Reflection.ClonerExtensions.DeepClone(sync);
        }
        /// <summary>
        /// A null x throws NullReferenceException; repositories are not copied.
        /// </summary>
        public CreateAllianceResponse(CreateAllianceResponse x) : this(x.AllianceDetail, x.Sync)
        {
        }

        static CreateAllianceResponse()
        {
            // Index 0 is alliance_detail and index 1 is sync, matching the Get and Set cases
            // below.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(CreateAllianceResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(CreateAllianceResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceDetail), "alliance_detail", 0), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 1), 
            }, -1934076659, New, null));
        }

        private static CreateAllianceResponse New()
        {
            return new CreateAllianceResponse();
        }
        
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return AllianceDetail;
                case 1:
                    return Sync;
            }

            // Any index other than 0 or 1 returns null.
            return null;
        }
        
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Index 0 casts to AllianceDetail and index 1 to SyncDifferences; a wrong type throws
            // InvalidCastException, while null simply clears the property.
            switch (index) {
                case 0:
                    AllianceDetail = (AllianceDetail)value;
                    break;
                case 1:
                    Sync = (SyncDifferences)value;
                    break;
            }
        }
        
        /// <summary>
        /// Forwards to AllianceDetail before Sync, skipping whichever is null.
        /// </summary>
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (AllianceDetail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(AllianceDetail, repository);
            if (Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        /// <summary>
        /// Same order and null checks as the MasterRepository overload, for the sync repository.
        /// </summary>
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (AllianceDetail != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(AllianceDetail, repository);
            if (Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }
        
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // Only Sync contributes items; AllianceDetail is not enumerated even when it is
                // set.
                if (Sync != null) foreach (var item in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return item;
            }
        }
    }
    
    /// <summary>
    /// Request identifying a place and a master record, plus a flag; all three fields are value
    /// types, so none can be null.
    /// </summary>
    public class CreateBuildingRequest: global::GeneratedCommon.Reflection.IRecordAccessor {
        public int PlaceId { get; set; }
        public int MasterId { get; set; }
        public bool Instantly { get; set; }

        public CreateBuildingRequest()
        {
        }
        
        /// <summary>
        /// Plain assignment, so the copy constructor copies all three values without any cloning
        /// step.
        /// </summary>
        public CreateBuildingRequest(int placeId, int masterId, bool instantly)
        {
          PlaceId = placeId;
          MasterId = masterId;
          Instantly = instantly;
        }
        public CreateBuildingRequest(CreateBuildingRequest x) : this(x.PlaceId, x.MasterId, x.Instantly)
        {
        }

        static CreateBuildingRequest()
        {
            // Indices 0 to 2 map to place_id, master_id and instantly.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(CreateBuildingRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(CreateBuildingRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "place_id", 0), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "master_id", 1), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "instantly", 2), 
            }, 229690467, New, null));
        }
        
        private static CreateBuildingRequest New()
        {
            return new CreateBuildingRequest();
        }
        
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return PlaceId;
                case 1:
                    return MasterId;
                case 2:
                    return Instantly;
            }

            // Any index other than 0, 1 or 2 returns null even though every real field here is a
            // non-null value type.
            return null;
        }
        
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Each cast unboxes, so passing null for any of the three indices throws
            // NullReferenceException.
            switch (index) {
                case 0:
                    PlaceId = (int)value;
                    break;
                case 1:
                    MasterId = (int)value;
                    break;
                case 2:
                    // Needs a boxed bool; a null value throws here as well.
                    Instantly = (bool)value;
                    break;
            }
        }
    }
    
    /// <summary>
    /// Same single-field shape as CompleteJobInstantlyResponse, registered under its own type.
    /// </summary>
    public class CreateBuildingResponse: global::GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse {

        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        
        /// <summary>
        /// Assigning this directly bypasses DeepClone and any repositories already set.
        /// </summary>
        public SyncDifferences Sync { get; set; }

        public CreateBuildingResponse()
        {
        }
        
        public CreateBuildingResponse(SyncDifferences sync)
        {
            // A null argument skips DeepClone and leaves Sync null.
            if (sync != null) Sync = global::GeneratedCommon.Reflection.ClonerExtensions.DeepClone(sync);
        }
        public CreateBuildingResponse(CreateBuildingResponse x) : this(x.Sync)
        {
        }

        static CreateBuildingResponse()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(CreateBuildingResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(CreateBuildingResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 0), 
            }, 831286905, New, null));
        }

        private static CreateBuildingResponse New()
        {
            return new CreateBuildingResponse();
        }
        
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return Sync;
            }

            return null;
        }
        
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    Sync = (SyncDifferences)value;
                    break;
            }
        }
        
        /// <summary>
        /// Stores the repository, then forwards it to Sync when present.
        /// </summary>
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        /// <summary>
        /// Same pattern as the MasterRepository overload, for the sync repository.
        /// </summary>
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }
        
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                // Evaluated lazily on enumeration; a null Sync gives an empty sequence.
                if (Sync != null) foreach (var item in ((GeneratedCommon.Repository.ISyncDifferenceResponse)Sync).Items) yield return item;
            }
        }
    }
    
    /// <summary>
    /// Request with one master id and a flag; both are value types, so nothing needs cloning.
    /// </summary>
    public class CreateEquipmentRequest: global::GeneratedCommon.Reflection.IRecordAccessor {
        public int EquipmentRecipeMasterId { get; set; }
        public bool Instantly { get; set; }

        public CreateEquipmentRequest()
        {
        }
        
        /// <summary>
        /// Direct assignment of both arguments, reused by the copy constructor below.
        /// </summary>
        public CreateEquipmentRequest(int equipmentRecipeMasterId, bool instantly)
        {
          EquipmentRecipeMasterId = equipmentRecipeMasterId;
          Instantly = instantly;
        }
        public CreateEquipmentRequest(CreateEquipmentRequest x) : this(x.EquipmentRecipeMasterId, x.Instantly)
        {
        }

        static CreateEquipmentRequest()
        {
            // Index 0 is equipment_recipe_master_id and index 1 is instantly, matching the cases
            // in Get and Set.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(CreateEquipmentRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(CreateEquipmentRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_recipe_master_id", 0), 
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "instantly", 1), 
            }, 594876466, New, null));
        }
        
        private static CreateEquipmentRequest New()
        {
            return new CreateEquipmentRequest();
        }
        
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0:
                    return EquipmentRecipeMasterId;
                case 1:
                    return Instantly;
            }

            // Any other index returns null.
            return null;
        }
        
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Both cases unbox, so null throws NullReferenceException and a mismatched boxed type
            // throws InvalidCastException.
            switch (index) {
                case 0:
                    EquipmentRecipeMasterId = (int)value;
                    break;
                case 1:
                    Instantly = (bool)value;
                    break;
            }
        }
    }
}
