/*
 * Defines five building-master record classes and an abstract buyable-item-id base for a record
 * framework that reads and writes fields by position. Each building class adds no fields of its
 * own: it inherits eight fields from BuildingMaster, reports its own discriminator value, and
 * registers a field table with TypeRepository in its static constructor. The index-based accessors
 * Get, Set, GetNumber and SetNumber then read and write the properties at the positions listed in
 * that table. The parameterless constructor is the registered factory, so a record can be created
 * empty and filled field by field. After that, SetRepository stores a MasterRepository in the
 * inherited _masters field and hands it on to the grade array. BuyableItemId provides a
 * discriminator-driven factory and registers its two subtypes, but has no fields of its own to
 * access.
 */
#pragma warning disable 169, 219, 414, 1591, 0108
using System;
using global::System.ComponentModel;
using global::System.Runtime.CompilerServices;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using global::System.Collections.Generic;

namespace Belsavio.DataModels
{
    
    /// <summary>
    /// Quarry variant of BuildingMaster. All of its state lives in inherited members, so only the
    /// discriminator and the registration arguments set it apart from the other four building
    /// classes in this file.
    /// </summary>
    public class BuildingMasterQuarry : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Fixed for the class, so code holding a BuildingMaster reference can switch on this value
        /// to learn which concrete building type it has without type tests.
        /// </summary>
        public override Belsavio.DataModels.BuildingMasterType Discriminator => Belsavio.DataModels.BuildingMasterType.Quarry;
    
    
    
        /// <summary>
        /// The factory lambda in the static constructor calls this. Every field keeps its default
        /// until Set, SetNumber or the property setters fill it, and no repository is attached
        /// until SetRepository runs.
        /// </summary>
        public BuildingMasterQuarry()
        {
        }
        /// <summary>
        /// Parameters follow the registration table's index order, 0 through 7. The constructor
        /// itself checks nothing and does not call SetRepository, so a record built here has no
        /// repository until one is supplied explicitly.
        /// </summary>
        public BuildingMasterQuarry(
            int id, 
            string description, 
            string name, 
            System.Boolean? isInside, 
            System.Int32? maxConstruction, 
            System.Int32? deletionSeconds, 
            Belsavio.DataModels.BuildingGradeMaster[] grades, 
            int[] recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            Grades = grades;
            RecommendedPlaceIds = recommendedPlaceIds;
        }
    
    
        // Reflection methods
        static BuildingMasterQuarry()
        {
            // Static constructors run once, before the first instance is created or a static
            // member is touched, so this type is registered only after something uses it. Each
            // RecordFieldInfo gives the field's type, its external snake_case name, its accessor
            // index and a flag. The flag is true exactly for the int, bool? and int? fields that
            // GetNumber and SetNumber handle. Renumbering a field here means changing the matching
            // case in all four accessor methods.
            TypeRepository.Register(typeof(Belsavio.DataModels.BuildingMasterQuarry), new MergedChildTypeInfo(typeof(Belsavio.DataModels.BuildingMasterQuarry), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "description", 1, false),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
                new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
                new RecordFieldInfo(typeof(Belsavio.DataModels.BuildingGradeMaster[]), "grades", 6, false),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
            }, 1582224331, () => new Belsavio.DataModels.BuildingMasterQuarry(), 12, null));
        }
    
        /// <summary>
        /// Boxes the property at the given index. For example, index 4 returns MaxConstruction, and
        /// a null int? boxes to a null reference. Any index outside 0–7 also returns null instead
        /// of throwing, so a null result cannot tell an empty field from an unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Description;
                case 2:
                    return Name;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                case 6:
                    return Grades;
                case 7:
                    return RecommendedPlaceIds;
                default:
                    return default(object);
            }
        }
    
        /// <summary>
        /// Numeric path for indexes 0, 3, 4 and 5 only, which relies on Number's implicit
        /// conversions from int, bool? and int?. The string and array indexes 1, 2, 6 and 7, and
        /// any unknown index, all return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                default:
                    return default(Number);
            }
        }
    
        /// <summary>
        /// Inverse of Get, using the same index map. Case 0 is an unboxing cast: a null value
        /// throws NullReferenceException, and a boxed long or other type throws
        /// InvalidCastException. The nullable and reference-typed cases accept null. An unknown
        /// index is ignored silently.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Description = (string)value;
                    break;
                case 2:
                    Name = (string)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
                case 6:
                    // A reference cast, so null passes and any other array type throws. Replacing
                    // Grades here does not forward the repository, so SetRepository has to be
                    // called again for the new array.
                    Grades = (Belsavio.DataModels.BuildingGradeMaster[])value;
                    break;
                case 7:
                    RecommendedPlaceIds = (int[])value;
                    break;
            }
        }
    
        /// <summary>
        /// Counterpart of GetNumber for the same four indexes. It relies on Number's explicit
        /// conversions to int, bool? and int?, so Number decides how values that are out of range
        /// or absent are handled. Any other index does nothing.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
            }
        }
    
        /// <summary>
        /// Stores the repository in the inherited field, then hands the same repository to the
        /// grade array. Nothing in this class calls this method, so whoever loads the record must
        /// call it after all fields are set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // The null check covers records whose Grades was never assigned or was set to null
            // through index 6.
            if (Grades != null) Grades.SetRepository(repository);
        }
    }
    
    /// <summary>
    /// Sanctuary variant. It has the same eight inherited fields, indexes and accessor behaviour as
    /// BuildingMasterQuarry and differs only in its discriminator and registration arguments.
    /// </summary>
    public class BuildingMasterSanctuary : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override Belsavio.DataModels.BuildingMasterType Discriminator => Belsavio.DataModels.BuildingMasterType.Sanctuary;
    
    
    
        public BuildingMasterSanctuary()
        {
        }
        public BuildingMasterSanctuary(
            int id, 
            string description, 
            string name, 
            System.Boolean? isInside, 
            System.Int32? maxConstruction, 
            System.Int32? deletionSeconds, 
            Belsavio.DataModels.BuildingGradeMaster[] grades, 
            int[] recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            Grades = grades;
            RecommendedPlaceIds = recommendedPlaceIds;
        }
    
    
        // Reflection methods
        static BuildingMasterSanctuary()
        {
            // The field table matches every other building class in this file. Only the type, the
            // factory and the two numeric arguments differ, so a field change has to be made in
            // each class separately.
            TypeRepository.Register(typeof(Belsavio.DataModels.BuildingMasterSanctuary), new MergedChildTypeInfo(typeof(Belsavio.DataModels.BuildingMasterSanctuary), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "description", 1, false),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
                new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
                new RecordFieldInfo(typeof(Belsavio.DataModels.BuildingGradeMaster[]), "grades", 6, false),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
            }, 681391619, () => new Belsavio.DataModels.BuildingMasterSanctuary(), 16, null));
        }
    
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Description;
                case 2:
                    return Name;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                case 6:
                    return Grades;
                case 7:
                    return RecommendedPlaceIds;
                default:
                    return default(object);
            }
        }
    
        /// <summary>
        /// Index 3 holds a bool? but still goes through Number, so numeric readers of IsInside
        /// depend on how Number represents true, false and null.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                default:
                    return default(Number);
            }
        }
    
        /// <summary>
        /// Shares the quarry's rules: unboxing to int fails on null, nullable fields accept null,
        /// and indexes outside 0–7 are dropped without an error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Description = (string)value;
                    break;
                case 2:
                    Name = (string)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
                case 6:
                    // Assigning a new grade array here leaves its entries without a repository
                    // until SetRepository is called again.
                    Grades = (Belsavio.DataModels.BuildingGradeMaster[])value;
                    break;
                case 7:
                    RecommendedPlaceIds = (int[])value;
                    break;
            }
        }
    
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
            }
        }
    
        /// <summary>
        /// Same contract as the other building classes. Call it once fields are filled, and again
        /// whenever Grades is replaced.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (Grades != null) Grades.SetRepository(repository);
        }
    }
    
    /// <summary>
    /// Storehouse variant. Its fields, accessor indexes and repository handling are identical to
    /// the other building classes, and only its discriminator and registration arguments differ.
    /// </summary>
    public class BuildingMasterStorehouse : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override Belsavio.DataModels.BuildingMasterType Discriminator => Belsavio.DataModels.BuildingMasterType.Storehouse;
    
    
    
        public BuildingMasterStorehouse()
        {
        }
        public BuildingMasterStorehouse(
            int id, 
            string description, 
            string name, 
            System.Boolean? isInside, 
            System.Int32? maxConstruction, 
            System.Int32? deletionSeconds, 
            Belsavio.DataModels.BuildingGradeMaster[] grades, 
            int[] recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            Grades = grades;
            RecommendedPlaceIds = recommendedPlaceIds;
        }
    
    
        // Reflection methods
        static BuildingMasterStorehouse()
        {
            // Registered with its own factory and numeric arguments. The field names and indexes
            // must stay aligned with the switch cases in this class.
            TypeRepository.Register(typeof(Belsavio.DataModels.BuildingMasterStorehouse), new MergedChildTypeInfo(typeof(Belsavio.DataModels.BuildingMasterStorehouse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "description", 1, false),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
                new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
                new RecordFieldInfo(typeof(Belsavio.DataModels.BuildingGradeMaster[]), "grades", 6, false),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
            }, -1791398008, () => new Belsavio.DataModels.BuildingMasterStorehouse(), 3, null));
        }
    
        /// <summary>
        /// Index 0 boxes a non-nullable int, so it never yields null. Every other index can return
        /// null, either for an empty value or, outside 0–7, for an unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Description;
                case 2:
                    return Name;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                case 6:
                    return Grades;
                case 7:
                    return RecommendedPlaceIds;
                default:
                    return default(object);
            }
        }
    
        /// <summary>
        /// Only the four fields flagged true in the registration table are reachable here, and the
        /// rest fall through to default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                default:
                    return default(Number);
            }
        }
    
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Description = (string)value;
                    break;
                case 2:
                    Name = (string)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
                case 6:
                    Grades = (Belsavio.DataModels.BuildingGradeMaster[])value;
                    break;
                case 7:
                    RecommendedPlaceIds = (int[])value;
                    break;
            }
        }
    
        /// <summary>
        /// Writes through Number's explicit conversions. The string and array indexes are not
        /// handled here and must be set through IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
            }
        }
    
        /// <summary>
        /// Forwards the repository to Grades only when that array exists at the time of the call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (Grades != null) Grades.SetRepository(repository);
        }
    }
    
    /// <summary>
    /// Strongroom variant, with the same field layout and accessor contract as the other building
    /// classes.
    /// </summary>
    public class BuildingMasterStrongroom : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override Belsavio.DataModels.BuildingMasterType Discriminator => Belsavio.DataModels.BuildingMasterType.Strongroom;
    
    
    
        public BuildingMasterStrongroom()
        {
        }
        public BuildingMasterStrongroom(
            int id, 
            string description, 
            string name, 
            System.Boolean? isInside, 
            System.Int32? maxConstruction, 
            System.Int32? deletionSeconds, 
            Belsavio.DataModels.BuildingGradeMaster[] grades, 
            int[] recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            Grades = grades;
            RecommendedPlaceIds = recommendedPlaceIds;
        }
    
    
        // Reflection methods
        static BuildingMasterStrongroom()
        {
            // Uses the same eight-entry table. The factory lambda builds the record through the
            // parameterless constructor, so all field values must arrive through the accessors
            // afterward.
            TypeRepository.Register(typeof(Belsavio.DataModels.BuildingMasterStrongroom), new MergedChildTypeInfo(typeof(Belsavio.DataModels.BuildingMasterStrongroom), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "description", 1, false),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
                new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
                new RecordFieldInfo(typeof(Belsavio.DataModels.BuildingGradeMaster[]), "grades", 6, false),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
            }, 926343419, () => new Belsavio.DataModels.BuildingMasterStrongroom(), 4, null));
        }
    
        /// <summary>
        /// Uses the same index-to-property map as Set, so a value written at an index comes back
        /// from Get at that index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Description;
                case 2:
                    return Name;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                case 6:
                    return Grades;
                case 7:
                    return RecommendedPlaceIds;
                default:
                    return default(object);
            }
        }
    
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                default:
                    return default(Number);
            }
        }
    
        /// <summary>
        /// The casts mirror the types declared in the registration table, so a caller has to pass
        /// values of exactly those types.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Description = (string)value;
                    break;
                case 2:
                    Name = (string)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
                case 6:
                    Grades = (Belsavio.DataModels.BuildingGradeMaster[])value;
                    break;
                case 7:
                    // A reference cast to int[]: null is accepted and stored as is.
                    RecommendedPlaceIds = (int[])value;
                    break;
            }
        }
    
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
            }
        }
    
        /// <summary>
        /// Grades is the only field that receives the repository. RecommendedPlaceIds holds plain
        /// integers, and nothing here passes the repository to it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (Grades != null) Grades.SetRepository(repository);
        }
    }
    
    /// <summary>
    /// Villa variant. Like the other four building classes, it defines no fields and only fixes the
    /// discriminator and registration data.
    /// </summary>
    public class BuildingMasterVilla : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override Belsavio.DataModels.BuildingMasterType Discriminator => Belsavio.DataModels.BuildingMasterType.Villa;
    
    
    
        public BuildingMasterVilla()
        {
        }
        public BuildingMasterVilla(
            int id, 
            string description, 
            string name, 
            System.Boolean? isInside, 
            System.Int32? maxConstruction, 
            System.Int32? deletionSeconds, 
            Belsavio.DataModels.BuildingGradeMaster[] grades, 
            int[] recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            Grades = grades;
            RecommendedPlaceIds = recommendedPlaceIds;
        }
    
    
        // Reflection methods
        static BuildingMasterVilla()
        {
            // Registered with its own factory. Because registration happens in the static
            // constructor, the entry exists only after the class has been touched.
            TypeRepository.Register(typeof(Belsavio.DataModels.BuildingMasterVilla), new MergedChildTypeInfo(typeof(Belsavio.DataModels.BuildingMasterVilla), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "description", 1, false),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
                new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
                new RecordFieldInfo(typeof(Belsavio.DataModels.BuildingGradeMaster[]), "grades", 6, false),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
            }, -323185271, () => new Belsavio.DataModels.BuildingMasterVilla(), 9, null));
        }
    
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Description;
                case 2:
                    return Name;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                case 6:
                    return Grades;
                case 7:
                    return RecommendedPlaceIds;
                default:
                    return default(object);
            }
        }
    
        /// <summary>
        /// Returns default(Number) for the strings, the arrays and any out-of-range index. Numeric
        /// readers cannot tell those cases apart from a field whose value converts to the default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IsInside;
                case 4:
                    return MaxConstruction;
                case 5:
                    return DeletionSeconds;
                default:
                    return default(Number);
            }
        }
    
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Description = (string)value;
                    break;
                case 2:
                    Name = (string)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
                case 6:
                    Grades = (Belsavio.DataModels.BuildingGradeMaster[])value;
                    break;
                case 7:
                    RecommendedPlaceIds = (int[])value;
                    break;
            }
        }
    
        /// <summary>
        /// Handles indexes 0, 3, 4 and 5. Any other index, including 1, 2, 6 and 7, is ignored
        /// without error.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 3:
                    IsInside = (bool?)value;
                    break;
                case 4:
                    MaxConstruction = (int?)value;
                    break;
                case 5:
                    DeletionSeconds = (int?)value;
                    break;
            }
        }
    
        /// <summary>
        /// Call it after Grades has its final value, because a later Set on index 6 does not carry
        /// the repository over.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (Grades != null) Grades.SetRepository(repository);
        }
    }
    
    /// <summary>
    /// Abstract root for buyable item identifiers. It declares no record fields, so every accessor
    /// at this level is empty and real data access belongs to the subclasses.
    /// </summary>
    public abstract class BuyableItemId : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Creates a new subclass instance for the given discriminator. Every value other than
        /// PointShop, including the enum's zero value or an undefined number, produces a
        /// BuyableItemIdSkuGroup, so the method never returns null.
        /// </summary>
        public static BuyableItemId New(Belsavio.DataModels.BuyableItemIdType disc)
        {
            switch (disc)
            {
                case BuyableItemIdType.SkuGroup:
                    return new BuyableItemIdSkuGroup();
                case BuyableItemIdType.PointShop:
                    return new BuyableItemIdPointShop();
                default:
                    return new BuyableItemIdSkuGroup();
            }
        }
    
        /// <summary>
        /// The base returns the enum's zero value, and any subclass that does not override this
        /// reports zero too.
        /// </summary>
        public virtual Belsavio.DataModels.BuyableItemIdType Discriminator => (Belsavio.DataModels.BuyableItemIdType)0;
    
        // Reflection methods
        static BuyableItemId()
        {
            // Registers a base-type entry with an empty field list and the two concrete subtypes,
            // which are the same two types New can create.
            TypeRepository.Register(typeof(Belsavio.DataModels.BuyableItemId), new MergedBaseTypeInfo(typeof(Belsavio.DataModels.BuyableItemId), new RecordFieldInfo[] {
            }, 515622844, new Type[] { typeof(BuyableItemIdSkuGroup), typeof(BuyableItemIdPointShop) }, null));
        }
    
        /// <summary>
        /// No field indexes exist at this level, so every index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default:
                    return default(object);
            }
        }
    
        /// <summary>
        /// Every index returns default(Number), since the type has no numeric fields.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }
    
        /// <summary>
        /// The switch has no cases, so writes to any index are discarded without error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            }
        }
    
        /// <summary>
        /// Likewise ignores every index and value, so numeric writes through a base reference have
        /// no effect.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
    
}
#pragma warning restore 169, 219, 414, 1591, 0108
