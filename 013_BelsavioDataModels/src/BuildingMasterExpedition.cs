/*
 * Describes the expedition building's master record: the shared building fields, the stronghold
 * grade it requires, a popup state derived from badges, and reading and writing the record by
 * field index. The static constructor registers nine field descriptors. Their indexes 0–8 match
 * the switch cases in Get and Set. Their numeric flag marks exactly the indexes that GetNumber and
 * SetNumber handle (0, 3, 4, 5 and 8). SetRepository hands the master repository to the record and
 * then to its grades.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.DataModels {
    public class BuildingMasterExpedition : BuildingMaster, IBuildingPopupState, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository> {
        #region BuildingPopupState
        /// <summary>
        /// Scans every badge and returns Expedition as soon as one ExpeditionReport badge has a
        /// positive count. An empty badge list, or ExpeditionReport badges that all have a zero
        /// count, gives None.
        /// </summary>
        public BuildingPopupState GetPopupState(SyncRepository inventories) {
            return inventories.Badges.Items.Any(x => x.Type == BadgeType.ExpeditionReport && x.Count > 0) ? BuildingPopupState.Expedition : BuildingPopupState.None;
        }

        /// <summary>
        /// Re-reads the state from the badges whenever an expedition job changes, drops repeated
        /// values with DistinctUntilChanged, and puts the state computed at subscription first. A
        /// badge change without an expedition job change emits nothing. Because the distinct filter
        /// sits before StartWith, the first re-read value is not compared with the starting one.
        /// </summary>
        public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) => inventories.Jobs.Where(x => x.Discriminator == JobType.Expedition).Changed.Select(_ => GetPopupState(inventories)).DistinctUntilChanged().StartWith(() => GetPopupState(inventories));
        #endregion

        /// <summary>
        /// The check is inclusive. With StrongholdGradeForUse at 3, a stronghold grade of 3 or 4
        /// returns true and a grade of 2 returns false.
        /// </summary>
        public bool CanExpedition(int strongholdGrade) => this.StrongholdGradeForUse <= strongholdGrade;
        public override BuildingMasterType Discriminator => BuildingMasterType.Expedition;
        public int StrongholdGradeForUse { get; set; }
        #region Positional constructors
        public BuildingMasterExpedition() { }
        /// <summary>
        /// Parameters follow the registered field order. Keep them in step with the descriptor
        /// array and with every accessor switch, at the same index.
        /// </summary>
        public BuildingMasterExpedition(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds, int strongholdGradeForUse) {
            this.Id = id;
            this.Description = description;
            this.Name = name;
            this.IsInside = isInside;
            this.MaxConstruction = maxConstruction;
            this.DeletionSeconds = deletionSeconds;
            this.Grades = grades;
            this.RecommendedPlaceIds = recommendedPlaceIds;
            this.StrongholdGradeForUse = strongholdGradeForUse;
        }
        #endregion

        #region Reflection
        static BuildingMasterExpedition() {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(BuildingMasterExpedition), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(BuildingMasterExpedition), new[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 2), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_inside", 3, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "max_construction", 4, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "stronghold_grade_for_use", 8, true) }, -1554014727, () => new BuildingMasterExpedition(), 19, null));
        }

        /// <summary>
        /// Boxes the field at the given index. Any index outside 0–8 yields null rather than
        /// throwing.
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
                case 8:  return this.StrongholdGradeForUse;
                default: return null;
            }
        }

        /// <summary>
        /// Only the fields flagged numeric in the descriptors are served here. Text and array
        /// indexes fall through to a default Number.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch(index) {
                case 0:  return this.Id;
                case 3:  return this.IsInside;
                case 4:  return this.MaxConstruction;
                case 5:  return this.DeletionSeconds;
                case 8:  return this.StrongholdGradeForUse;
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// Each value must match the declared type. A wrong type throws InvalidCastException, and
        /// null at index 0 or 8 fails the unboxing to int. Nullable and array indexes accept null.
        /// Unknown indexes are ignored.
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
                case 8:  this.StrongholdGradeForUse = (int)value; break;
            }
        }

        /// <summary>
        /// Uses the same numeric indexes as GetNumber and relies on conversions from Number to each
        /// property type. Any other index is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch(index) {
                case 0:  this.Id = value; break;
                case 3:  this.IsInside = value; break;
                case 4:  this.MaxConstruction = value; break;
                case 5:  this.DeletionSeconds = value; break;
                case 8:  this.StrongholdGradeForUse = value; break;
            }
        }

        /// <summary>
        /// Stores the repository first, then forwards it to the grades. A null Grades array is
        /// skipped.
        /// </summary>
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            this._masters = repository;
            if(this.Grades != null) this.Grades.SetRepository(repository);
        }
        #endregion
    }
}
