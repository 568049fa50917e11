/*
 * Describes the smithy building's master record: the shared building fields, two lists of drama
 * ids whose masters are looked up on demand, and a popup state taken from the crafted-equipment
 * badge. The static constructor registers ten field descriptors in the index order 0–9 that Get
 * and Set use. The numeric flag marks indexes 0, 3, 4 and 5, which are exactly the ones GetNumber
 * and SetNumber handle. SetRepository stores the master repository and forwards it to the grades.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.DataModels {
    public class BuildingMasterSmithy : BuildingMaster, IBuildingPopupState, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<MasterRepository> {
        #region BuildingPopupState
        public BuildingPopupState GetPopupState(SyncRepository inventories) {
            // Looks up a single badge by its identity. If the badge is missing, Count is null and
            // null > 0 is false, so the result is None. A count of zero also gives None.
            return inventories.Badges.GetItem(BadgeType.CraftedEquipment.ToIdentity())?.Count > 0 ? BuildingPopupState.CanAcquireCraftedEquipment : BuildingPopupState.None;
        }

        /// <summary>
        /// Every badge change triggers a re-read, not only a change to the crafted-equipment badge.
        /// DistinctUntilChanged stops unrelated badge changes from re-emitting the same state. The
        /// state at subscription is emitted first.
        /// </summary>
        public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) => inventories.Badges.Changed.Select(_ => GetPopupState(inventories)).DistinctUntilChanged().StartWith(() => GetPopupState(inventories));
        #endregion

        public override BuildingMasterType Discriminator => BuildingMasterType.Smithy;
        public int[] GreatSuccessDramaIds { get; set; }
        public int[] InstanceAbilityRedrawDramaIds { get; set; }
        /// <summary>
        /// The lookup is deferred. GetDrama runs for each id at every enumeration, so it sees the
        /// repository and the ids as they are at that moment. A null id array throws
        /// ArgumentNullException as soon as the property is read, because Select checks its source
        /// eagerly.
        /// </summary>
        public IEnumerable<DramaMaster> GreatSuccessDramaMasters => this.GreatSuccessDramaIds.Select(x => this.MasterRepository.GetDrama(x));
        /// <summary>
        /// Works the same deferred way as GreatSuccessDramaMasters, but over the redraw drama ids.
        /// </summary>
        public IEnumerable<DramaMaster> InstanceAbilityRedrawDramaMasters => this.InstanceAbilityRedrawDramaIds.Select(x => this.MasterRepository.GetDrama(x));
        #region Positional constructors
        public BuildingMasterSmithy() { }
        /// <summary>
        /// The two drama id arrays come last, matching descriptor indexes 8 and 9.
        /// </summary>
        public BuildingMasterSmithy(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds, int[] greatSuccessDramaIds, int[] instanceAbilityRedrawDramaIds) {
            this.Id = id;
            this.Description = description;
            this.Name = name;
            this.IsInside = isInside;
            this.MaxConstruction = maxConstruction;
            this.DeletionSeconds = deletionSeconds;
            this.Grades = grades;
            this.RecommendedPlaceIds = recommendedPlaceIds;
            this.GreatSuccessDramaIds = greatSuccessDramaIds;
            this.InstanceAbilityRedrawDramaIds = instanceAbilityRedrawDramaIds;
        }
        #endregion

        #region Reflection
        static BuildingMasterSmithy() {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(BuildingMasterSmithy), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(BuildingMasterSmithy), new[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 1), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 2), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_inside", 3, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "max_construction", 4, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int[]), "great_success_drama_ids", 8), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int[]), "instance_ability_redraw_drama_ids", 9) }, -700787613, () => new BuildingMasterSmithy(), 15, null));
        }

        /// <summary>
        /// Indexes 8 and 9 return the raw id arrays, not resolved drama masters. Unknown indexes
        /// give null.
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
                case 8:  return this.GreatSuccessDramaIds;
                case 9:  return this.InstanceAbilityRedrawDramaIds;
                default: return null;
            }
        }

        /// <summary>
        /// The drama id arrays are not numeric, so indexes 8 and 9 return the default Number, like
        /// any unmapped index.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch(index) {
                case 0:  return this.Id;
                case 3:  return this.IsInside;
                case 4:  return this.MaxConstruction;
                case 5:  return this.DeletionSeconds;
                default: return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// Array and nullable indexes accept null. Index 0 unboxes to int, so null or a value of
        /// another type throws there. Indexes outside 0–9 are ignored.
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
                case 8:  this.GreatSuccessDramaIds = (int[])value; break;
                case 9:  this.InstanceAbilityRedrawDramaIds = (int[])value; break;
            }
        }

        /// <summary>
        /// Only indexes 0, 3, 4 and 5 are written, through conversions from Number. Any other index
        /// is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch(index) {
                case 0:  this.Id = value; break;
                case 3:  this.IsInside = value; break;
                case 4:  this.MaxConstruction = value; break;
                case 5:  this.DeletionSeconds = value; break;
            }
        }

        /// <summary>
        /// The drama arrays hold plain ids, so Grades is the only thing that receives the
        /// repository after it is stored.
        /// </summary>
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            this._masters = repository;
            if(this.Grades != null) this.Grades.SetRepository(repository);
        }
        #endregion
    }
}
