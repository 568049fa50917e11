/*
 * Defines the barracks variant of a building master, a subclass of BuildingMaster whose
 * Discriminator reports BuildingMasterType.Barracks. It declares no fields of its own: the
 * constructor and accessors work on inherited members such as Id, the nullable flag and counts,
 * the grade array and the recommended place ids. Registration uses MergedChildTypeInfo with an
 * extra integer argument, and the accessors map eight indices. Its master repository setter writes
 * the inherited field and forwards the repository to the grades array.
 */
namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;

    public class BuildingMasterBarracks : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Fixed value that identifies this subclass among the BuildingMaster variants.
        /// </summary>
        public override BuildingMasterType Discriminator => BuildingMasterType.Barracks;
        #region Constructors

        public BuildingMasterBarracks()
        {
        }

        public BuildingMasterBarracks(
            Int32 id,
            String description,
            String name,
            Boolean? isInside,
            Int32? maxConstruction,
            Int32? deletionSeconds,
            BuildingGradeMaster[] grades,
            Int32[] recommendedPlaceIds)
        {
            this.Id = id;
            this.Description = description;
            this.Name = name;
            this.IsInside = isInside;
            this.MaxConstruction = maxConstruction;
            this.DeletionSeconds = deletionSeconds;
            this.Grades = grades;
            this.RecommendedPlaceIds = recommendedPlaceIds;
        }
        #endregion
        
        #region TypeInfo
        static BuildingMasterBarracks()
        {
            // Indices 0 and 3 to 5 are flagged true, the same set the Number accessors handle.
            // This set includes the three nullable fields.
            TypeRepository.Register(
                typeof(BuildingMasterBarracks),
                new MergedChildTypeInfo(
                    typeof(BuildingMasterBarracks),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(Int32), "id", 0, true),
                        new RecordFieldInfo(typeof(String), "description", 1, false),
                        new RecordFieldInfo(typeof(String), "name", 2, false),
                        new RecordFieldInfo(typeof(Boolean?), "is_inside", 3, true),
                        new RecordFieldInfo(typeof(Int32?), "max_construction", 4, true),
                        new RecordFieldInfo(typeof(Int32?), "deletion_seconds", 5, true),
                        new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6, false),
                        new RecordFieldInfo(typeof(Int32[]), "recommended_place_ids", 7, false),
                    },
                    -1691087364,
                    () => new BuildingMasterBarracks(),
                    5,
                    null));
        }
        #endregion
        
        #region ModelImplementation
        /// <summary>
        /// Empty nullable values box to null, so Get cannot distinguish an unset IsInside from an
        /// unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Description;
                case 2:
                    return this.Name;
                case 3:
                    return this.IsInside;
                case 4:
                    return this.MaxConstruction;
                case 5:
                    return this.DeletionSeconds;
                case 6:
                    return this.Grades;
                case 7:
                    return this.RecommendedPlaceIds;
                default:
                    return null;
            }
        }
        /// <summary>
        /// IsInside, MaxConstruction and DeletionSeconds are nullable and convert to Number as they
        /// are. String and array indices give default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 3:
                    return this.IsInside;
                case 4:
                    return this.MaxConstruction;
                case 5:
                    return this.DeletionSeconds;
                default:
                    return default(Number);
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (Int32)value;
                    break;
                case 1:
                    this.Description = (String)value;
                    break;
                case 2:
                    this.Name = (String)value;
                    break;
                case 3:
                    // Casting to a nullable type accepts null, so unlike Id at index 0, these
                    // three fields can be cleared through Set.
                    this.IsInside = (Boolean?)value;
                    break;
                case 4:
                    this.MaxConstruction = (Int32?)value;
                    break;
                case 5:
                    this.DeletionSeconds = (Int32?)value;
                    break;
                case 6:
                    this.Grades = (BuildingGradeMaster[])value;
                    break;
                case 7:
                    this.RecommendedPlaceIds = (Int32[])value;
                    break;
                default:
                    return;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (Int32)value;
                    break;
                case 3:
                    // Converts the Number back to a nullable bool or int. Indices 1, 2, 6 and 7
                    // are ignored.
                    this.IsInside = (Boolean?)value;
                    break;
                case 4:
                    this.MaxConstruction = (Int32?)value;
                    break;
                case 5:
                    this.DeletionSeconds = (Int32?)value;
                    break;
                default:
                    return;
            }
        }
        
        
        //参照保持しているRepository
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // _masters is not declared in this class, so this writes the inherited field. Only the
            // Grades array receives the repository; RecommendedPlaceIds holds plain integers.
            this._masters = repository;
            if (this.Grades != null)
            {
                this.Grades.SetRepository(repository);
            }
        }
        #endregion
    }
}
