/*
 * Describes the stronghold building's master record: the shared building fields, three integer
 * grade settings, an array of stronghold grade masters, and a popup state taken from the
 * gallery-quest-completed badge. The static constructor registers twelve field descriptors,
 * indexes 0–11, in the same order as the Get and Set switches. The numeric flag marks indexes 0,
 * 3, 4, 5, 8, 9 and 10, which are exactly the cases GetNumber and SetNumber handle. SetRepository
 * stores the master repository and forwards it to Grades only.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.DataModels {
    public class BuildingMasterStronghold : BuildingMaster, IBuildingPopupState, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository> {
        #region BuildingPopupState
        public BuildingPopupState GetPopupState(SyncRepository inventories) {
            // A missing GalleryQuestCompleted badge gives a null count, which compares as false.
            // So both an absent badge and a zero count give None.
            return inventories.Badges.GetItem(BadgeType.GalleryQuestCompleted.ToIdentity())?.Count > 0 ? BuildingPopupState.StrongholdEvolution : BuildingPopupState.None;
        }

        /// <summary>
        /// Re-evaluated on any badge change. DistinctUntilChanged suppresses repeated values caused
        /// by other badges, and the current state is emitted first on subscription.
        /// </summary>
        public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) => inventories.Badges.Changed.Select(_ => GetPopupState(inventories)).DistinctUntilChanged().StartWith(() => GetPopupState(inventories));
        #endregion

        public override BuildingMasterType Discriminator => BuildingMasterType.Stronghold;
        /// <summary>
        /// These three grade values are stored as plain ints. No code in this class compares
        /// anything against them.
        /// </summary>
        public int FamiliarityGrade { get; set; }
        public int CapturableGrade { get; set; }
        public int SealableGrade { get; set; }
        /// <summary>
        /// Holds per-grade stronghold data. It is serialized at index 11 as a nested record array,
        /// not as a number, so the numeric accessors skip it.
        /// </summary>
        public StrongholdGradeMaster[] StrongholdGrades { get; set; }
        #region Positional constructors
        public BuildingMasterStronghold() { }
        /// <summary>
        /// The parameter order mirrors descriptor indexes 0–11.
        /// </summary>
        public BuildingMasterStronghold(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds, int familiarityGrade, int capturableGrade, int sealableGrade, StrongholdGradeMaster[] strongholdGrades) {
            this.Id = id;
            this.Description = description;
            this.Name = name;
            this.IsInside = isInside;
            this.MaxConstruction = maxConstruction;
            this.DeletionSeconds = deletionSeconds;
            this.Grades = grades;
            this.RecommendedPlaceIds = recommendedPlaceIds;
            this.FamiliarityGrade = familiarityGrade;
            this.CapturableGrade = capturableGrade;
            this.SealableGrade = sealableGrade;
            this.StrongholdGrades = strongholdGrades;
        }
        #endregion

        #region Reflection
        static BuildingMasterStronghold() {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(BuildingMasterStronghold), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(BuildingMasterStronghold), new[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 2), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_inside", 3, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "max_construction", 4, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "familiarity_grade", 8, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "capturable_grade", 9, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "sealable_grade", 10, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(StrongholdGradeMaster[]), "stronghold_grades", 11) }, -2019451052, () => new BuildingMasterStronghold(), 1, null));
        }

        /// <summary>
        /// Indexes 8–10 box the grade ints, and index 11 returns the array as it is. Any other
        /// index yields null.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch(index) {
                case 0:  return this.Id;
                case 1:  return this.Description;
                case 2:  return this.Name;
                case 3:  return this.IsInside;
                case 4:  return this.MaxConstruction;
                case 5:  return this.DeletionSeconds;
                case 6:  return this.Grades;
                case 7:  return this.RecommendedPlaceIds;
                case 8:  return this.FamiliarityGrade;
                case 9:  return this.CapturableGrade;
                case 10:  return this.SealableGrade;
                case 11:  return this.StrongholdGrades;
                default: return null;
            }
        }

        /// <summary>
        /// Serves the seven numeric-flagged indexes. The indexes for Description, Name, Grades,
        /// RecommendedPlaceIds and StrongholdGrades fall through to the default Number.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch(index) {
                case 0:  return this.Id;
                case 3:  return this.IsInside;
                case 4:  return this.MaxConstruction;
                case 5:  return this.DeletionSeconds;
                case 8:  return this.FamiliarityGrade;
                case 9:  return this.CapturableGrade;
                case 10:  return this.SealableGrade;
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// Indexes 0 and 8–10 unbox to int, so null or a value of another type throws there.
        /// Nullable and array indexes accept null. Indexes outside 0–11 are ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch(index) {
                case 0:  this.Id = (int)value; break;
                case 1:  this.Description = (string)value; break;
                case 2:  this.Name = (string)value; break;
                case 3:  this.IsInside = (bool?)value; break;
                case 4:  this.MaxConstruction = (int?)value; break;
                case 5:  this.DeletionSeconds = (int?)value; break;
                case 6:  this.Grades = (BuildingGradeMaster[])value; break;
                case 7:  this.RecommendedPlaceIds = (int[])value; break;
                case 8:  this.FamiliarityGrade = (int)value; break;
                case 9:  this.CapturableGrade = (int)value; break;
                case 10:  this.SealableGrade = (int)value; break;
                case 11:  this.StrongholdGrades = (StrongholdGradeMaster[])value; break;
            }
        }

        /// <summary>
        /// Writes the seven numeric fields through conversions from Number. Any other index is
        /// ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch(index) {
                case 0:  this.Id = value; break;
                case 3:  this.IsInside = value; break;
                case 4:  this.MaxConstruction = value; break;
                case 5:  this.DeletionSeconds = value; break;
                case 8:  this.FamiliarityGrade = value; break;
                case 9:  this.CapturableGrade = value; break;
                case 10:  this.SealableGrade = value; break;
            }
        }

        /// <summary>
        /// Stores the repository, then passes it to Grades when Grades is not null.
        /// StrongholdGrades is not given the repository here.
        /// </summary>
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            this._masters = repository;
            if(this.Grades != null) this.Grades.SetRepository(repository);
        }
        #endregion
    }
}
