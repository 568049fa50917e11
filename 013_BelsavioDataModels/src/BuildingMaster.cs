/*
 * Holds the base data for one building type: identity, name and description, placement and
 * construction options, an ordered array of grades, and recommended places. Grade numbers count
 * from 1, and the accessors translate a grade number into an entry of Grades, with grade 0 having
 * no entry. The static constructor registers the shared field layout together with the concrete
 * subtypes, and New builds the subtype that matches a discriminator. The explicit record accessors
 * read and write fields by index for the loader. SetRepository then passes the master repository
 * down into the grades.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract class BuildingMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// Enumerable.Last throws if Grades is empty; otherwise this returns the highest grade.
        /// </summary>
        public BuildingGradeMaster GetMaxGradeMaster() => Grades.Last();

        public BuildingGradeMaster GetNextGradeMaster(int grade)
        {
            // Returns the entry after the given grade, clamped to the last one. With 5 grades,
            // grade 0 gives Grades[0] and grade 2 gives Grades[2], the third grade. Grade 5 gives
            // Grades[4], the same entry that GetGradeMaster returns for grade 5.
            var next = Math.Min(grade, Grades.Length - 1);
            return Grades[next];
        }

        /// <summary>
        /// Grade 0 and any grade above Grades.Length give null. Otherwise grade n maps to Grades[n
        /// - 1], so grade 1 is the first entry.
        /// </summary>
        public BuildingGradeMaster GetGradeMaster(int grade) => grade == 0 || Grades.Length < grade
            ? null
            : Grades[grade - 1];

        public BuildingGradeMaster GetFirstGradeMaster() => Grades.First();

        /// <summary>
        /// Any non-null DeletionSeconds, zero included, makes the building deletable.
        /// </summary>
        public bool CanDelete => DeletionSeconds != null;

        /// <summary>
        /// The base property returns the enum's default value.
        /// </summary>
        public virtual BuildingMasterType Discriminator => default(BuildingMasterType);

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

        public BuildingMaster(int id, string description, string name, bool? isInside, int? maxConstruction,
            int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds)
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

        /// <summary>
        /// Maps each discriminator to its subclass; a value that matches no case falls back to a
        /// new BuildingMasterStronghold.
        /// </summary>
        public static BuildingMaster New(BuildingMasterType disc)
        {
            switch (disc)
            {
                case BuildingMasterType.Stronghold:
                    return new BuildingMasterStronghold();

                case BuildingMasterType.Wall:
                    return new BuildingMasterWall();

                case BuildingMasterType.Storehouse:
                    return new BuildingMasterStorehouse();

                case BuildingMasterType.Strongroom:
                    return new BuildingMasterStrongroom();

                case BuildingMasterType.Barracks:
                    return new BuildingMasterBarracks();

                case BuildingMasterType.Marketplace:
                    return new BuildingMasterMarketplace();

                case BuildingMasterType.Hospital:
                    return new BuildingMasterHospital();

                case BuildingMasterType.Watchtower:
                    return new BuildingMasterWatchtower();

                case BuildingMasterType.Villa:
                    return new BuildingMasterVilla();

                case BuildingMasterType.Farm:
                    return new BuildingMasterFarm();

                case BuildingMasterType.LogginCamp:
                    return new BuildingMasterLogginCamp();

                case BuildingMasterType.Quarry:
                    return new BuildingMasterQuarry();

                case BuildingMasterType.Mine:
                    return new BuildingMasterMine();

                case BuildingMasterType.Academy:
                    return new BuildingMasterAcademy();

                case BuildingMasterType.Smithy:
                    return new BuildingMasterSmithy();

                case BuildingMasterType.Sanctuary:
                    return new BuildingMasterSanctuary();

                case BuildingMasterType.MilitaryOffice:
                    return new BuildingMasterMilitaryOffice();

                case BuildingMasterType.Prison:
                    return new BuildingMasterPrison();

                case BuildingMasterType.Expedition:
                    return new BuildingMasterExpedition();
            }

            return new BuildingMasterStronghold();
        }

        static BuildingMaster()
        {
            var baseType = typeof(BuildingMaster);
            // Lists the same nineteen subclasses that the switch in New creates. Keeping the two
            // matched keeps every registered subtype constructible by discriminator.
            var derivedTypes = new[]
            {
                typeof(BuildingMasterStronghold), typeof(BuildingMasterWall), typeof(BuildingMasterStorehouse),
                typeof(BuildingMasterStrongroom), typeof(BuildingMasterBarracks), typeof(BuildingMasterMarketplace),
                typeof(BuildingMasterHospital), typeof(BuildingMasterWatchtower), typeof(BuildingMasterVilla),
                typeof(BuildingMasterFarm), typeof(BuildingMasterLogginCamp), typeof(BuildingMasterQuarry),
                typeof(BuildingMasterMine), typeof(BuildingMasterAcademy), typeof(BuildingMasterSmithy),
                typeof(BuildingMasterSanctuary), typeof(BuildingMasterMilitaryOffice), typeof(BuildingMasterPrison),
                typeof(BuildingMasterExpedition),
            };

            // Fields 0 to 7 match the Get and Set cases. Those flagged true (id, is_inside,
            // max_construction and deletion_seconds) are exactly the ones handled by GetNumber and
            // SetNumber.
            TypeRepository.Register(baseType, new MergedBaseTypeInfo(typeof(BuildingMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(string), "description", 1, false),
                    new RecordFieldInfo(typeof(string), "name", 2, false),
                    new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
                    new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
                    new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
                    new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6, false),
                    new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
                }, -878872217, derivedTypes, null));
        }

        /// <summary>
        /// An unknown index returns null rather than throwing.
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
            }

            return null;
        }

        /// <summary>
        /// The nullable fields are returned as Number as well; strings, arrays and unknown indices
        /// fall through to default(Number).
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
            }

            return default(Number);
        }

        /// <summary>
        /// The casts throw when value has another type; an unknown index is ignored.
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
                    Grades = (BuildingGradeMaster[])value;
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
        /// Exposes the integer Id through ToIdentity for IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        protected MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Grades must be filled before this call, because a null Grades is skipped and would never
        /// receive the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;

            if (Grades != null)
                Grades.SetRepository(repository);
        }
    }
}
