/*
 * Defines the abstract base for building definitions and a hospital subclass. A building carries
 * its identity, text, placement and deletion settings, plus an ordered Grades array that the grade
 * helpers index with a 1-based grade number. The base's static constructor registers the field
 * layout with TypeRepository as a merged base that lists the concrete child types. Each child
 * registers the same layout with its own discriminator and factory, and New(BuildingMasterType)
 * picks a concrete class from an enum value. Subclasses override RelatedJobTypes,
 * GetCurrentPopupState and Discriminator; the hospital does this for healing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract class BuildingMaster : IRecordAccessor, IDependent< MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Assigned by SetRepository, which also passes the repository on to Grades.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// Empty by default; the hospital override yields Healing.
        /// </summary>
        public virtual IEnumerable< JobType> RelatedJobTypes
        {
            get { yield break; }
        }

        /// <summary>
        /// Default for buildings with no popup. The hospital override inspects the related jobs and
        /// the inventories.
        /// </summary>
        internal virtual BuildingPopupState GetCurrentPopupState(INotifyItemChangedInventory<Job> relatedJobs, SyncRepository _inventories)
        {
            return BuildingPopupState.None;
        }

        public BuildingGradeMaster GetMaxGradeMaster()
        {
            // Returns the last grade in the array; Enumerable.Last throws
            // InvalidOperationException if Grades is empty.
            return Grades.Last();
        }

        public BuildingGradeMaster GetNextGradeMaster(int grade)
        {
            // Indexing with grade as-is picks the entry after the 1-based grade, clamped to the
            // last entry. With 5 grades, grade 2 returns Grades[2] (grade 3), grade 5 or grade 9
            // returns Grades[4], and grade 0 returns the first grade.
            var targetGrade = Math.Min(grade, Grades.Length - 1);
            return Grades[targetGrade];
        }

        public BuildingGradeMaster GetGradeMaster(int grade)
        {
            // This is a 1-based lookup, and grade 0 gives null.
            if (grade == 0) return null;
            // With 5 grades, grade 3 returns Grades[2], and grade 6 falls through to null.
            if (grade <= Grades.Length) return Grades[grade - 1];
            return null;
        }

        public BuildingGradeMaster GetFirstGradeMaster()
        {
            // Enumerable.First throws InvalidOperationException on an empty Grades array.
            return Grades.First();
        }

        public bool CanDelete
        {
            get
            {
                // Any value counts, including 0; only a null DeletionSeconds makes this false.
                return DeletionSeconds.HasValue;
            }
        }

        public virtual  BuildingMasterType Discriminator
        {
            get
            {
                // The base returns the enum's default value; concrete types override it with their
                // own member, as the hospital does.
                return default(BuildingMasterType);
            }
        }

        public int Id { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public bool? IsInside { get; set; }

        public int? MaxConstruction { get; set; }

        public int? DeletionSeconds { get; set; }

        public BuildingGradeMaster[] Grades { get; set; }

        public int[] RecommendedPlaceIds { get; set; }

        public BuildingMaster()
        {
        }

        /// <summary>
        /// Grades are deep-cloned item by item, while the place ids are plain ints, so ToArray is
        /// enough to copy them. Null sequences leave both properties null.
        /// </summary>
        public BuildingMaster(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            if (grades != null) Grades = grades.Select(item => item.DeepClone()).ToArray();
            if (recommendedPlaceIds != null) RecommendedPlaceIds = recommendedPlaceIds.ToArray();
        }

        /// <summary>
        /// Delegates to the member-wise constructor, so the copy gets its own cloned grades.
        /// </summary>
        public BuildingMaster(BuildingMaster x)
            : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
        {
        }

        /// <summary>
        /// Maps a discriminator to a fresh concrete instance. Any value without its own case falls
        /// to the default branch and yields BuildingMasterStronghold.
        /// </summary>
        public static BuildingMaster New(BuildingMasterType disc)
        {
            switch (disc)
            {
                case BuildingMasterType.Wall: return new BuildingMasterWall();
                case BuildingMasterType.Storehouse: return new BuildingMasterStorehouse();
                case BuildingMasterType.Strongroom: return new BuildingMasterStrongroom();
                case BuildingMasterType.Barracks: return new BuildingMasterBarracks();
                case BuildingMasterType.Marketplace: return new BuildingMasterMarketplace();
                case BuildingMasterType.Hospital: return new BuildingMasterHospital();
                case BuildingMasterType.Watchtower: return new BuildingMasterWatchtower();
                case BuildingMasterType.Villa: return new BuildingMasterVilla();
                case BuildingMasterType.Farm: return new BuildingMasterFarm();
                case BuildingMasterType.LogginCamp: return new BuildingMasterLogginCamp();
                case BuildingMasterType.Quarry: return new BuildingMasterQuarry();
                case BuildingMasterType.Mine: return new BuildingMasterMine();
                case BuildingMasterType.Academy: return new BuildingMasterAcademy();
                case BuildingMasterType.Smithy: return new BuildingMasterSmithy();
                case BuildingMasterType.Sanctuary: return new BuildingMasterSanctuary();
                case BuildingMasterType.MilitaryOffice: return new BuildingMasterMilitaryOffice();
                case BuildingMasterType.Prison: return new BuildingMasterPrison();
                default: return new BuildingMasterStronghold();
            }
        }

        static BuildingMaster()
        {
            // The merged registration learns its concrete subclasses from this list. A new
            // building type needs an entry here and a case in New(BuildingMasterType).
            var childTypes = new[]
            {
                typeof(BuildingMasterStronghold),
                typeof(BuildingMasterWall),
                typeof(BuildingMasterStorehouse),
                typeof(BuildingMasterStrongroom),
                typeof(BuildingMasterBarracks),
                typeof(BuildingMasterMarketplace),
                typeof(BuildingMasterHospital),
                typeof(BuildingMasterWatchtower),
                typeof(BuildingMasterVilla),
                typeof(BuildingMasterFarm),
                typeof(BuildingMasterLogginCamp),
                typeof(BuildingMasterQuarry),
                typeof(BuildingMasterMine),
                typeof(BuildingMasterAcademy),
                typeof(BuildingMasterSmithy),
                typeof(BuildingMasterSanctuary),
                typeof(BuildingMasterMilitaryOffice),
                typeof(BuildingMasterPrison),
            };
            // Each child registration repeats this layout with the same names and indices 0–7.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "description", 1),
                new RecordFieldInfo(typeof(string), "name", 2),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3),
                new RecordFieldInfo(typeof(int?), "max_construction", 4),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
                new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
            };
            // Registered as a merged base with the child list and no factory, because the class is
            // abstract.
            TypeRepository.Register(typeof(BuildingMaster), new MergedBaseTypeInfo(typeof(BuildingMaster), fields, 1908795128, childTypes, null));
        }

        private static BuildingMaster New()
        {
            // Returns null because an abstract type cannot be instantiated. Concrete instances
            // come from the child factories or from New(BuildingMasterType).
            return null;
        }

        /// <summary>
        /// The indices match the field list in the static constructor; unknown indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Description;
                case 2: return Name;
                case 3: return IsInside;
                case 4: return MaxConstruction;
                case 5: return DeletionSeconds;
                case 6: return Grades;
                case 7: return RecommendedPlaceIds;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. Unboxing null into Id throws NullReferenceException, while
        /// the nullable fields accept null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Description = (string)value; break;
                case 2: Name = (string)value; break;
                case 3: IsInside = (bool?)value; break;
                case 4: MaxConstruction = (int?)value; break;
                case 5: DeletionSeconds = (int?)value; break;
                case 6: Grades = (BuildingGradeMaster[])value; break;
                case 7: RecommendedPlaceIds = (int[])value; break;
            }
        }

        /// <summary>
        /// Grades receive the repository as well, so each grade can build ability displays and pass
        /// it on to its conditions, consumables and rewards.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Grades != null) Grades.SetRepository(repository);
        }

        /// <summary>
        /// Exposes the int Id to IIdentifiable callers through an explicit conversion to Identity.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get
            {
                return (Identity)Id; 
            }
        }
    }

	/// <summary>
	/// Listing IRecordAccessor and IDependent again lets this class reimplement their explicit
	/// members. Calls through those interfaces reach the versions below, which mirror the base.
	/// </summary>
	public class BuildingMasterHospital : BuildingMaster, IRecordAccessor, IDependent<MasterRepository>
	{
        public override IEnumerable<JobType> RelatedJobTypes
        {
            get
            {
                yield return JobType.Healing; 
            }
        }

        internal override BuildingPopupState GetCurrentPopupState(INotifyItemChangedInventory<Job> relatedJobs, SyncRepository _inventories)
        {
            // Light mode is checked first and takes precedence. If the war-event light-mode holder
            // has an Item and the light-mode healing check passes, the result is
            // CanHealingLightMode. The && skips that check when there is no Item.
            if (_inventories.EventRepository.GetWarEventLightModeHolder().Item != null &&
            HealingType.OffenseSoldierLightMode.HasHealingPopupState(_inventories.OffenseSoldierRepository, relatedJobs))
            return BuildingPopupState.CanHealingLightMode;
            
            // Falls back to ordinary offense-soldier healing, checked against the same related
            // jobs.
            if (HealingType.OffenseSoldier.HasHealingPopupState(_inventories.OffenseSoldierRepository, relatedJobs))
            return BuildingPopupState.CanHealing;
            
            return BuildingPopupState.None;
        }

        public override BuildingMasterType Discriminator
        {
            get
            {
                return BuildingMasterType.Hospital;
            }
        }

        public BuildingMasterHospital()
        {
        }

        /// <summary>
        /// Assigns fields directly instead of chaining to the base member-wise constructor, and the
        /// base parameterless constructor runs first. The clone and null rules match the base.
        /// </summary>
        public BuildingMasterHospital(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            if (grades != null) Grades = grades.Select(item => item.DeepClone()).ToArray();
            if (recommendedPlaceIds != null) RecommendedPlaceIds = recommendedPlaceIds.ToArray();
        }

        /// <summary>
        /// Delegates to the member-wise constructor above, so the grades are cloned rather than
        /// shared.
        /// </summary>
        public BuildingMasterHospital(BuildingMasterHospital x)
            : this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
        {
        }

        /// <summary>
        /// Repeats the base field layout, so records of this child map by the same indices.
        /// </summary>
        static BuildingMasterHospital()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "description", 1),
                new RecordFieldInfo(typeof(string), "name", 2),
                new RecordFieldInfo(typeof(bool?), "is_inside", 3),
                new RecordFieldInfo(typeof(int?), "max_construction", 4),
                new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
                new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
                new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
            };
            // Discriminator value stored with this child's registration, alongside its factory
            // New.
            int? discriminator = 7;
            TypeRepository.Register(typeof(BuildingMasterHospital), new MergedChildTypeInfo(typeof(BuildingMasterHospital), fields, -2147110453, New, discriminator, null));
        }

        private static BuildingMasterHospital New()
        {
            return new BuildingMasterHospital();
        }

        /// <summary>
        /// Same index mapping as the base; keep it in step with both static constructors.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Description;
                case 2: return Name;
                case 3: return IsInside;
                case 4: return MaxConstruction;
                case 5: return DeletionSeconds;
                case 6: return Grades;
                case 7: return RecommendedPlaceIds;
                default: return null;
            }
        }

        /// <summary>
        /// Same casts and ignored indices as the base Set.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Description = (string)value; break;
                case 2: Name = (string)value; break;
                case 3: IsInside = (bool?)value; break;
                case 4: MaxConstruction = (int?)value; break;
                case 5: DeletionSeconds = (int?)value; break;
                case 6: Grades = (BuildingGradeMaster[])value; break;
                case 7: RecommendedPlaceIds = (int[])value; break;
            }
        }

        /// <summary>
        /// Same as the base: stores the repository and passes it on to Grades.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Grades != null) Grades.SetRepository(repository);
        }
    }
}
