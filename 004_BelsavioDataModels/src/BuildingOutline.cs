/*
 * Represents one placed building as a record of master id, place id and grade, and derives from it
 * the display, timing and job data the city screens use. The static constructor registers the
 * three fields with the type repository, and IRecordAccessor reads and writes them by index.
 * Master and sync repositories arrive through IDependent and must be set before any derived member
 * is read, because BuildingMaster, GradeInfo and the job members all go through them. Grade-level
 * details are delegated to a lazily created BuildingGradeInfo that receives the same repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class BuildingOutline : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, IIdentifiable
    {
        /// <summary>
        /// Created on the first read of GradeInfo and reused afterwards. It receives whichever
        /// repositories are set at that moment.
        /// </summary>
        BuildingGradeInfo _grade;

        INotifyItemChangedInventory<Job> _relatedJobs;

        public BuildingOutline(int masterId) : this(masterId, 0, 0) { }

        public BuildingOutline(int masterId, int placeId) : this(masterId, placeId, 0) { }

        /// <summary>
        /// Grade 0 means the building is not built yet. IsMax is false for it even when the master
        /// has no grades.
        /// </summary>
        public bool IsNew => Grade == 0;

        public bool IsMax => !IsNew && BuildingMaster.Grades.Length <= Grade;
        public string Name => BuildingMaster.Name;
        public BuildingGradeInfo GradeInfo => _grade ?? (_grade = new BuildingGradeInfo(this).With(_masters).With(_inventories));

        /// <summary>
        /// 現在の能力情報をUI表示用に取得します
        /// </summary>
        IEnumerable<AbilityDisplay> GetCurrentAbilityDisplays()
        {
            var master = GradeInfo.CurrentMaster;

            // 非建設中の場合はNull
            if (master == null) return Enumerable.Empty<AbilityDisplay>();

            return master.GetAbilityDisplays();
        }

        /// <summary>
        /// A building without a current grade master falls back to the next grade's image.
        /// </summary>
        public int ImageId => (GradeInfo.CurrentMaster ?? GradeInfo.NextMaster).ImageId;

		/// <summary>
		/// Not filtered to this building: subscribers receive change events for the whole
		/// BuildingOutlines collection.
		/// </summary>
		public IObservable<IInventoryItemChangedArg<BuildingOutline>> Changed => ((INotifyItemChanged<BuildingOutline>)_inventories.BuildingRepository.BuildingOutlines).Changed;

		/// <summary>
		/// 拡張をもとにパワー値情報を生成します
		/// </summary>
		public AbilityDisplay GetPowerAbilityDisplay() => GetCurrentAbilityDisplays().FirstOrDefault(x => x.Master.Code == AbilityCode.Power);

		/// <summary>
		/// 指定したリソースの生成速度情報をAbilityDisplayで取得する。
		/// </summary>
		public AbilityDisplay GetResourceAbilityDisplay(ResourceType type) => GetCurrentAbilityDisplays().FirstOrDefault(x => x.Index == new ParameterCode(type).Ability());

        /// <summary>
        /// 捕縛可能な上限数（牢獄のみ）
        /// </summary>
		public IEnumerable<AbilityDisplay> GetCapturingAbilityDisplays()
		{
            // Empty for any building that is not a prison, because GetCurrentCapturingAbilities
            // yields nothing then.
            return AbilityDisplay.Create(GradeInfo.GetCurrentCapturingAbilities(), _masters);
		}


        #region 即時完了関連

        /// <summary>
        /// Both instant-completion values use the boosted RequiredSeconds of the next grade, so
        /// they move with the building-speed gain.
        /// </summary>
        public bool InstantlyPriceSufficiency => _inventories.JobRepository.InstantlyPriceSufficiency(GradeInfo.RequiredSeconds, JobType.Building);

        public long InstantlyPrice => _inventories.JobRepository.GetInstantlyPrice(GradeInfo.RequiredSeconds, JobType.Building);

        #endregion

        #region アップグレード関連

        /// <summary>
        /// 建設中Jobの一覧
        /// </summary>
        public INotifyItemChangedInventory<Job> RelatedJobs
        {
            get
            {
                // Built once and cached. A job counts as related when its Discriminator is one of
                // the master's RelatedJobTypes.
                if (_relatedJobs == null)
                {
                    _relatedJobs = _inventories
                        .Jobs
                        .Where(x => BuildingMaster.RelatedJobTypes.Any(t => t == x.Discriminator));
                }
                return _relatedJobs;
            }
        }

        /// <summary>
        /// 関連項目一覧
        /// </summary>
        public IEnumerable<JobType> RelatedJobTypes => BuildingMaster.RelatedJobTypes;

        /// <summary>
        /// 現在の拡張の情報をもとに、ポップアップ表示時の状態を取得します
        /// </summary>
        public BuildingPopupState GetCurrentPopupType() => BuildingMaster.GetCurrentPopupState(RelatedJobs, _inventories);

        #endregion


        #region ステージ建物（見張りのやぐら）

        /// <summary>
        /// Merges the change streams of both wounded-soldier inventories, so one subscription
        /// covers normal and light mode.
        /// </summary>
        public IObservable<IInventoryItemChangedArg<Soldier>> WoundedSoldiersChanged => ((INotifyItemChanged<Soldier>)_inventories.WoundedSoldiers).Changed.Merge(((INotifyItemChanged<Soldier>)_inventories.LightModeWoundedSoldiers).Changed);

        #endregion

        #region 襲撃建物（つよいやぐら）

        public WelneLio.Inventories.InventoryItemHolder<WarEvent> GetWarEventLightModeHolder() => _inventories.EventRepository.GetWarEventLightModeHolder();

        #endregion

        /// <summary>
        /// Only a stronghold can return GetFamiliar, and only when the next grade equals its
        /// FamiliarityGrade. Example: at grade 4 with FamiliarityGrade 5, the result is
        /// GetFamiliar. Every other building gets None.
        /// </summary>
        public BuildingUpgradeVariationType ValidateUpgrading()
        {
            if (BuildingMaster.Discriminator == BuildingMasterType.Stronghold)
            {
                var stronghold = (BuildingMasterStronghold)BuildingMaster;
                if (Grade + 1 == stronghold.FamiliarityGrade)
                    return BuildingUpgradeVariationType.GetFamiliar;
            }
            return BuildingUpgradeVariationType.None;
        }

        #region DataModel
        public int MasterId { get; set; }

        public int PlaceId { get; set; }

        // サーバーに問い合わせて解放して場合最低は0になる BuildingGradeMaster.cs
        public int Grade { get; set; }

        public BuildingOutline() { }

        public BuildingOutline(int masterId, int placeId, int grade)
        {
            this.MasterId = masterId;
            this.PlaceId = placeId;
            this.Grade = grade;
        }

        /// <summary>
        /// Copies only the three record fields. Repositories and the cached GradeInfo are not
        /// carried over, so the copy needs its own injection.
        /// </summary>
        public BuildingOutline(BuildingOutline x) : this(x.MasterId, x.PlaceId, x.Grade) { }

        static BuildingOutline()
        {
            // Field indexes 0 to 2 here must match the cases in Get and Set. New supplies the
            // empty instance to fill.
            TypeRepository.Register(typeof(BuildingOutline), new ComplexTypeInfo(
                typeof(BuildingOutline),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "master_id", 0),
                    new RecordFieldInfo(typeof(int), "place_id", 1),
                    new RecordFieldInfo(typeof(int), "grade", 2),
                }, -1361921255,
                New));
        }

        static BuildingOutline New() { return new BuildingOutline(); }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                case 1: return PlaceId;
                case 2: return Grade;
            }
            // Unknown indexes return null here and are ignored by Set.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The direct cast requires a boxed int; any other boxed numeric type throws
                // InvalidCastException.
                case 0: MasterId = (int)value; break;
                case 1: PlaceId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }
        #endregion

        #region Property
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looked up on every access rather than cached, so a changed MasterId takes effect at
        /// once.
        /// </summary>
        public BuildingMaster BuildingMaster => _masters.GetBuilding(MasterId);

        public CityPlaceMaster CityPlaceMaster => _masters.GetCityPlace(PlaceId);

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        /// <summary>
        /// Identity comes from PlaceId, so two buildings of the same master at different places are
        /// distinct.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)PlaceId;

        public enum BuildingUpgradeVariationType
        {
            None,
            GetFamiliar
        }
        #endregion
    }
}
