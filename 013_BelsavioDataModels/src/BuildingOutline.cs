/*
 * Holds a building record (master id, place id and grade) and derives display and upgrade data
 * from it through two repositories that are injected after construction. The record half reads and
 * writes the three fields by index 0–2 for serialization, and a static constructor registers the
 * field layout. Identity comes from the place id. The logic half looks up the building master by
 * id and lazily builds a grade info object from both repositories. Ability displays,
 * instant-finish prices and popup state are read from that object. Both SetRepository calls have
 * to run before any master- or price-based member is read, because those members use the stored
 * repositories directly.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using WelneLio.Inventories;
    using Serialization = GeneratedCommon.Serialization;

    public partial class BuildingOutline : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Created on the first read of GradeInfo and then kept. Nothing here resets it when Grade
        /// or the repositories change, so it holds whatever repositories were present at that first
        /// read.
        /// </summary>
        private BuildingGradeInfo _gradeInfo;
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// Grade defaults to 0, so an outline made this way reports IsNew.
        /// </summary>
        public BuildingOutline(int masterId) : this(masterId, 0, 0) { }

        public BuildingOutline(int masterId, int placeId) : this(masterId, placeId, 0) { }

        /// <summary>
        /// まだ建物が立っていない状態を判定するフラグ
        /// </summary>
        public bool IsNew => this.Grade == 0;

        /// <summary>
        /// With a master listing 5 grades, grade 5 or higher is max. Grade 0 is never max, even
        /// when Grades is empty, because IsNew is checked first.
        /// </summary>
        public bool IsMax => !this.IsNew && this.BuildingMaster.Grades.Length <= this.Grade;

        public string Name => this.BuildingMaster.Name;

        /// <summary>
        /// The first read builds the info from this outline and hands it both repositories. Later
        /// reads return that same object.
        /// </summary>
        public BuildingGradeInfo GradeInfo => _gradeInfo ?? (_gradeInfo = new BuildingGradeInfo(this).With(this._masters).With(this._inventories));

        private IEnumerable<AbilityDisplay> GetCurrentAbilityDisplays()
        {
            // An empty sequence is used when there is no current grade master, so the lookups
            // below return null instead of throwing.
            return this.GradeInfo.CurrentMaster != null
                ? this.GradeInfo.CurrentMaster.GetAbilityDisplays()
                : Enumerable.Empty<AbilityDisplay>();
        }

        /// <summary>
        /// Falls back to the next grade's master when there is no current one. If both are null,
        /// this throws.
        /// </summary>
        public int ImageId => (this.GradeInfo.CurrentMaster ?? this.GradeInfo.NextMaster).ImageId;

        public IObservable<IInventoryItemChangedArg<BuildingOutline>> Changed
        {
            get
            {
                // The repository's whole outline collection is cast to its change-notification
                // interface, so subscribers receive changes for every outline in it, not only this
                // one.
                return ((INotifyItemChanged<BuildingOutline>) _inventories.BuildingRepository.BuildingOutlines).Changed;
            }
        }

        public AbilityDisplay GetPowerAbilityDisplay()
        {
            return this.GetCurrentAbilityDisplays().FirstOrDefault(x => x.Master.Code == AbilityCode.Power);
        }

        public AbilityDisplay GetResourceAbilityDisplay(ResourceType type)
        {
            // Matches on the ability index derived from the resource type's parameter code.
            // Returns null when the current grade has no such display.
            return this.GetCurrentAbilityDisplays().FirstOrDefault(x => x.Index == new ParameterCode(type).Ability());
        }

        public IEnumerable<AbilityDisplay> GetCapturingAbilityDisplays()
        {
            return AbilityDisplay.Create(this.GradeInfo.GetCurrentCapturingAbilities(), this._masters);
        }

        public bool InstantlyPriceSufficiency
        {
            get
            {
                // Uses the seconds the next grade needs, priced as a building job; InstantlyPrice
                // below uses the same inputs.
                return this._inventories.JobRepository.InstantlyPriceSufficiency(
                    this.GradeInfo.RequiredSeconds,
                    JobType.Building);
            }
        }

        public long InstantlyPrice
        {
            get
            {
                return this._inventories.JobRepository.GetInstantlyPrice(
                    this.GradeInfo.RequiredSeconds,
                    JobType.Building);
            }
        }

        public bool IsBuildingPopupStateEnabled
        {
            get
            {
                return this.BuildingMaster is IBuildingPopupState;
            }
        }

        /// <summary>
        /// Returns null instead of a stream when the master does not implement the popup-state
        /// interface. Check IsBuildingPopupStateEnabled first.
        /// </summary>
        public IObservable<BuildingPopupState> GetPopupStateChanged() => (this.BuildingMaster as IBuildingPopupState)?.PopupStateChanged(this._inventories);

        public enum BuildingUpgradeVariationType
        {
            None,
            GetFamiliar,
        }

        /// <summary>
        /// Returns GetFamiliar when the next grade equals the stronghold's familiarity grade. For
        /// example, grade 4 with familiarity grade 5 gives 4 + 1 == 5. Other grades and other
        /// building types give None.
        /// </summary>
        public BuildingUpgradeVariationType ValidateUpgrading()
        {
            if (BuildingMaster.Discriminator == BuildingMasterType.Stronghold)
            {
                // The discriminator check above guards this cast.
                var stronghold = (BuildingMasterStronghold)BuildingMaster;
                if (Grade + 1 == stronghold.FamiliarityGrade) return BuildingUpgradeVariationType.GetFamiliar;
            }
            return BuildingUpgradeVariationType.None;
        }
    }

    partial class BuildingOutline
    {
        public BuildingOutline()
        {
        }

        public BuildingOutline(int masterId, int placeId, int grade)
        {
            this.MasterId = masterId;
            this.PlaceId = placeId;
            this.Grade = grade;
        }

        int _masterId;

        /// <summary>建物マスター識別子</summary>
        [RecordField(Name = "master_id", OrderHint = 0, Key = true)]
        public int MasterId { get { return _masterId; } set { _masterId = value; } }

        int _placeId;

        /// <summary>配置場所</summary>
        [RecordField(Name = "place_id", OrderHint = 1, Key = true)]
        public int PlaceId { get { return _placeId; } set { _placeId = value; } }

        int _grade;

        /// <summary>Grade</summary>
        [RecordField(Name = "grade", OrderHint = 2, Key = true)]
        public int Grade { get { return _grade; } set { _grade = value; } }

        /// <summary>
        /// Indexes 0–2 follow each field's OrderHint and the registration below. Unknown indexes
        /// return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.MasterId;
            case 1: return this.PlaceId;
            case 2: return this.Grade;
            default: return null;
            }
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.MasterId;
            case 1: return this.PlaceId;
            case 2: return this.Grade;
            default: return default(Serialization.Number);
            }
        }

        /// <summary>
        /// Unknown indexes are ignored. The casts throw if value is not a boxed int.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: this.MasterId = (int)value; break;
            case 1: this.PlaceId = (int)value; break;
            case 2: this.Grade = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            case 0: this.MasterId = value; break;
            case 1: this.PlaceId = value; break;
            case 2: this.Grade = value; break;
            }
        }

        /// <summary>
        /// Identity comes from the place id alone, so two outlines on the same place share an
        /// identity even when their master ids or grades differ.
        /// </summary>
        Identity IIdentifiable.Id => PlaceId.ToIdentity();

        static BuildingOutline()
        {
            // Registers the field names, types, order and key flags, plus a factory that calls the
            // parameterless constructor. This list has to stay in step with the index accessors
            // above.
            TypeRepository.Register(typeof(BuildingOutline), new ComplexTypeInfo(typeof(BuildingOutline), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "master_id", 0, true), new RecordFieldInfo(typeof(int), "place_id", 1, true), new RecordFieldInfo(typeof(int), "grade", 2, true), }, 2103557518, () => new BuildingOutline(), null));
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looked up on every read, not cached. This throws until the master repository has been
        /// set.
        /// </summary>
        public BuildingMaster BuildingMaster => MasterRepository.GetBuilding(MasterId);

        public CityPlaceMaster CityPlaceMaster => MasterRepository.GetCityPlace(PlaceId);
    }

}
