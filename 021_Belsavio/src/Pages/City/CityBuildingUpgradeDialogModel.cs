/*
 * Holds the view state of a building upgrade dialog and keeps it in step with one building, its
 * building job and the required-item repository. The constructor fills every requirement and
 * reward property by calling Invalidate with the current outline. It re-runs Invalidate on each
 * outline update and forwards outline removal to Removed. While some required resource is short,
 * Invalidate starts a two-second interval check. When resources become enough, that check pushes
 * into a subject merged with repository and job changes, which makes the model re-raise its
 * upgrade and requirement properties and rebuild the construction count text.
 */
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.Timer;
using Belsavio.DataModels;
using Belsavio.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;

namespace Belsavio.Pages.City
{
    public class CityBuildingUpgradeDialogModel : DisposeOnDetachingBindableBase, IDramaTriggerRequirementResource
    {
        public CityBuildingUpgradeDialogModel(INotifyItemChangedItem<BuildingOutline> outline, INotifyItemChangedItem<JobContentModel> relatedJob, RequiredRepository requiredRepository)
        {
            // 構築要求解除まで監視する
            Invalidate(outline.Item);
            Disposables.Add(outline.ItemUpdated().Subscribe(r => Invalidate(r)));
            Disposables.Add(outline.ItemRemoved().Subscribe(_ => _removed.OnNext(null)));

            // 建築ジョブの状態変化を監視したい
            _relatedJob = relatedJob;
            // The three sources are merged as object so that one handler serves them all. Events
            // are observed on the synchronization context current when the constructor runs, and
            // ThrottleOnSameFrame is applied before the handler.
            Disposables.Add(Observable.Merge(requiredRepository.Changed, _resourcesIsSatisfied, _relatedJob.Changed.Select(x => (object)x))
                .ObserveOn(SynchronizationContext.Current)
                .ThrottleOnSameFrame()
                .Subscribe(_ =>
                {
                    OnPropertyChanged("CanUpgrade");
                    OnPropertyChanged("CanUpgradeInstantly");
                    OnPropertyChanged("JobContentModel");
                    OnPropertyChanged(RequirementBuildingsOrWorldAgeProperty);
                    OnPropertyChanged(RequirementConsumablesProperty);
                    UpdateConstructionCount();
                }));

            // Must be assigned before the next line, because UpdateConstructionCount reads the
            // repository; Invalidate above needed only the outline.
            _requiredRepository = requiredRepository;

            UpdateConstructionCount();
        }

        /// <summary>
        /// Cached event args, reused on every change of the matching property instead of allocating
        /// new ones.
        /// </summary>
        static readonly PropertyChangedEventArgs InstantlyPriceProperty = new PropertyChangedEventArgs(nameof(InstantlyPrice));
        static readonly PropertyChangedEventArgs AbilitiesProperty = new PropertyChangedEventArgs(nameof(Abilities));
        static readonly PropertyChangedEventArgs RequirementBuildingsOrWorldAgeProperty = new PropertyChangedEventArgs(nameof(RequirementBuildingsOrWorldAge));
        static readonly PropertyChangedEventArgs RequirementConsumablesProperty = new PropertyChangedEventArgs(nameof(RequirementConsumables));
        static readonly PropertyChangedEventArgs RequirementResourcesProperty = new PropertyChangedEventArgs(nameof(RequirementResources));
        static readonly PropertyChangedEventArgs UpgradeAmenitiesProperty = new PropertyChangedEventArgs(nameof(UpgradeAmenities));
        static readonly PropertyChangedEventArgs UpgradeRewardsProperty = new PropertyChangedEventArgs(nameof(UpgradeRewards));
        static readonly PropertyChangedEventArgs ConstructionCountProperty = new PropertyChangedEventArgs(nameof(ConstructionCount));

        /// <summary>
        /// Backing store for all notifying properties; each setter passes a ref to one field of
        /// _value to SetProperty together with its cached event args.
        /// </summary>
        struct NotifyRecord
        {
            public long InstantlyPrice;
            public AbilityUpgradeItem[] Abilities;
            public Requirement[] RequirementBuildingsOrWorldAge;
            public RequirementConsumable[] RequirementConsumables;
            public RequirementResourceContentModel[] RequirementResources;
            public UpgradeRewardContentModel[] UpgradeAmenities;
            public UpgradeRewardContentModel[] UpgradeRewards;
            public string ConstructionCount;
        }

        NotifyRecord _value;
        readonly INotifyItemChangedItem<JobContentModel> _relatedJob;
        readonly RequiredRepository _requiredRepository;
        CancellationTokenSource _checkCts;
        /// <summary>
        /// Exposed only through IDramaTriggerRequirementResource and set only by
        /// SetIsOnlyResourcesAreLack.
        /// </summary>
        bool _isOnlyResourcesAreLack;
        /// <summary>
        /// Emits once the interval check finds all resources enough; it is one of the merged
        /// sources in the constructor.
        /// </summary>
        Subject<object> _resourcesIsSatisfied = new Subject<object>();
        Subject<Null> _removed = new Subject<Null>();

        bool IDramaTriggerRequirementResource.IsOnlyResourcesAreLack => _isOnlyResourcesAreLack;
        public long InstantlyPrice
        {
            get => _value.InstantlyPrice;
            set => SetProperty(ref _value.InstantlyPrice, value, InstantlyPriceProperty);
        }

        public AbilityUpgradeItem[] Abilities
        {
            get => _value.Abilities;
            set => SetProperty(ref _value.Abilities, value, AbilitiesProperty);
        }

        public Requirement[] RequirementBuildingsOrWorldAge
        {
            get => _value.RequirementBuildingsOrWorldAge;
            set => SetProperty(ref _value.RequirementBuildingsOrWorldAge, value, RequirementBuildingsOrWorldAgeProperty);
        }

        public RequirementConsumable[] RequirementConsumables
        {
            get => _value.RequirementConsumables;
            set => SetProperty(ref _value.RequirementConsumables, value, RequirementConsumablesProperty);
        }

        public RequirementResourceContentModel[] RequirementResources
        {
            get => _value.RequirementResources;
            set => SetProperty(ref _value.RequirementResources, value, RequirementResourcesProperty);
        }

        public UpgradeRewardContentModel[] UpgradeAmenities
        {
            get => _value.UpgradeAmenities;
            set => SetProperty(ref _value.UpgradeAmenities, value, UpgradeAmenitiesProperty);
        }

        public UpgradeRewardContentModel[] UpgradeRewards
        {
            get => _value.UpgradeRewards;
            set => SetProperty(ref _value.UpgradeRewards, value, UpgradeRewardsProperty);
        }

        public string ConstructionCount
        {
            get => _value.ConstructionCount;
            set => SetProperty(ref _value.ConstructionCount, value, ConstructionCountProperty);
        }

        /// <summary>
        /// Turns a requested value into the stored flag. A false value, or a missing requirement
        /// list, is stored as given; true is kept only when building, world age and consumable
        /// requirements are all enough. Example: true with a consumable short stores false, since
        /// then more than resources block the upgrade.
        /// </summary>
        void SetIsOnlyResourcesAreLack(bool value)
        {
            // 資源のみが不足しているか？
            if (!value || RequirementBuildingsOrWorldAge is null || RequirementConsumables is null)
            {
                _isOnlyResourcesAreLack = value;
                return;
            }

            // 建物・ワールドエイジ・消費アイテムが満たされていない場合は資源が不足している状態じゃないのでfalse
            if (RequirementBuildingsOrWorldAge.IsEnough() is false || RequirementConsumables.IsEnough() is false)
            {
                _isOnlyResourcesAreLack = false;
                return;
            }

            // 建築不可かつ資源しか不足していない
            _isOnlyResourcesAreLack = true;
        }

        /// <summary>
        /// Runs every two seconds while a shortage exists. A cancelled token ends it with Finished.
        /// Once every required resource is enough, it signals _resourcesIsSatisfied, clears the
        /// flag and also returns Finished; otherwise it returns null and the check goes on.
        /// </summary>
        IntervalUpdateOptions CheckResourcesSufficiency(CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
            {
                return IntervalUpdateOptions.Finished;
            }

            if (RequirementResources.Select(x => x.RequirementResource).IsEnough())
            {
                _resourcesIsSatisfied.OnNext(null);
                SetIsOnlyResourcesAreLack(false);
                return IntervalUpdateOptions.Finished;
            }

            // チェック継続
            return null;
        }

        /// <summary>
        /// Rebuilds all outline-derived properties. Abilities are set for any grade, while
        /// requirements, rewards and price are filled only below the max grade and are cleared to
        /// null and zero at max.
        /// </summary>
        void Invalidate(BuildingOutline outline)
        {
            Outline = outline;

            var abilityUpgradeInfo = Outline.GradeInfo.GetAbilityUpgradeInfo();
            Abilities = abilityUpgradeInfo.UpgradeAbilities.ToArray();

            // Any running resource check for the previous outline is cancelled before a new one
            // may start, so at most one check from this model is live.
            _checkCts?.Cancel();

            if (IsMax is false)
            {
                var requirements = Outline.GradeInfo.GetRequirements().ToArray();
                RequirementBuildingsOrWorldAge = requirements
                    .Where(x => x is RequirementBuilding || x is RequirementWorldAge).ToArray();
                RequirementConsumables = requirements.OfType<RequirementConsumable>().ToArray();
                // Only resource requirements whose code is a resource are kept for the resource
                // list; they are then ordered by CreateRequirementResourceContentModels.
                var resources = requirements.OfType<RequirementResource>().Where(x => x.Code.IsResource)
                    .ToArray();
                RequirementResources = CreateRequirementResourceContentModels(resources).ToArray();

                // 足りないリソースがあるか？
                if (RequirementResources.Select(x => x.RequirementResource).IsEnough() is false)
                {
                    _checkCts = new CancellationTokenSource();
                    var checkToken = _checkCts.Token;
                    SetInterval(() => CheckResourcesSufficiency(checkToken),
                        TimeSpan.FromSeconds(2));

                    // The flag is set after the requirement lists above, since
                    // SetIsOnlyResourcesAreLack reads them.
                    SetIsOnlyResourcesAreLack(true);
                }
                else
                {
                    SetIsOnlyResourcesAreLack(false);
                }

                // Each reward model gets its index in the source sequence, starting at zero.
                UpgradeRewards = abilityUpgradeInfo.Rewards.Select((x, i) => new UpgradeRewardContentModel(x, i)).ToArray();
                UpgradeAmenities = abilityUpgradeInfo.UpgradeAmenities.Select((x, i) => new UpgradeRewardContentModel(x, i)).ToArray();
                InstantlyPrice = Outline.InstantlyPrice;
            }
            else
            {
                RequirementBuildingsOrWorldAge = null;
                RequirementConsumables = null;
                RequirementResources = null;
                UpgradeRewards = null;
                UpgradeAmenities = null;
                InstantlyPrice = 0;

                SetIsOnlyResourcesAreLack(false);
            }

            // These properties read Outline directly, so they are raised by name here rather than
            // through a setter.
            OnPropertyChanged("CanUpgrade");
            OnPropertyChanged("CanUpgradeInstantly");
            OnPropertyChanged("RequiredSeconds");
            OnPropertyChanged("OriginalRequiredSeconds");
            OnPropertyChanged("Grade");
            OnPropertyChanged("AssetName");
        }

        /// <summary>
        /// Lazily yields one model per type, in ViewConstants.ResourceTypes order, taking the first
        /// requirement of that type. Types with no requirement are skipped, and requirements whose
        /// type is not listed, or later duplicates of a type, are dropped.
        /// </summary>
        IEnumerable<RequirementResourceContentModel> CreateRequirementResourceContentModels(
            IEnumerable<RequirementResource> requiredresources)
        {
            // 必要資源の順序は固定する
            foreach (var resourceType in ViewConstants.ResourceTypes)
            {
                var requirementResource = requiredresources
                    .FirstOrDefault(x => x.Code.ResourceType == resourceType);

                // 素材なし
                if (requirementResource is null)
                {
                    continue;
                }

                yield return new RequirementResourceContentModel(requirementResource);
            }
        }

        void UpdateConstructionCount()
        {
            // Counts buildings in the repository that share this outline's MasterId. Example: two
            // such buildings and a MaxConstruction of 5 give the format arguments 2 and "5";
            // without a MaxConstruction, the localized no-limit term replaces the number.
            var sameBuildingCount = _requiredRepository.Buildings.GetBuildings().Where(x => x.MasterId == Outline.MasterId)
                .Count();
            var maxConstruction = Outline.BuildingMaster.MaxConstruction.HasValue
                ? Outline.BuildingMaster.MaxConstruction.Value.ToString()
                : I2.Loc.ScriptLocalization.TermDefinition_Common.Nolimitation;
 
            ConstructionCount = string.Format(
                I2.Loc.ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.
                    BuildableCountFormat,
                sameBuildingCount,
                maxConstruction
            );
        }

        public BuildingOutline Outline { get; private set; }

        public BuildingMaster Master => Outline.BuildingMaster;

        public bool IsNew => Outline.IsNew;

        public bool IsMax => Outline.GradeInfo.IsMax;

        public int Grade => Outline.GradeInfo.Grade;

        public string Name => Master.Name;

        /// <summary>
        /// A three-digit master id followed by a two-digit image id, both zero-padded: master 7
        /// with image 3 gives "00703".
        /// </summary>
        public string AssetName => $"{Master.Id:D3}{Outline.GradeInfo.ImageId:D2}";

        /// <summary>
        /// Any related job, whatever its place, blocks a normal upgrade.
        /// </summary>
        public bool CanUpgrade => HasBuildingJob is false && CanUpgradeInternal;

        bool CanUpgradeInternal => Outline.GradeInfo.CanUpgrade;

        public bool CanUpgradeInstantly
        {
            get
            {
                // Instant upgrade is refused only when the related job, cast to JobBuilding, is on
                // this same place; a job elsewhere leaves the result to CanUpgradeInternal.
                if (HasBuildingJob)
                {
                    var job = (JobBuilding)_relatedJob.Item.Job;
                    if (job.PlaceId == Outline.PlaceId)
                    {
                        return false;
                    }
                }

                return this.CanUpgradeInternal;
            }
        }

        public TimeSpan RequiredSeconds => TimeSpan.FromSeconds(Outline.GradeInfo.RequiredSeconds);

        public TimeSpan OriginalRequiredSeconds =>
            TimeSpan.FromSeconds(Outline.GradeInfo.OriginalRequiredSeconds);

        /// <summary>
        /// Emits once per removal of the outline item, through the subscription made in the
        /// constructor.
        /// </summary>
        public IObservable<Null> Removed => _removed;

        bool HasBuildingJob => !(_relatedJob.Item is null);

        public JobContentModel JobContentModel => _relatedJob.Item;

        /// <summary>
        /// The grade list model is built from the same outline, job and repository objects this
        /// model holds.
        /// </summary>
        internal CityBuildingGradeListDialogModel GetGradeListDialogModel()
        {
            return new CityBuildingGradeListDialogModel(Outline, _relatedJob, _requiredRepository);
        }
    }
}
