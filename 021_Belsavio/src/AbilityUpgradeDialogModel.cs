/*
 * Backs the ability upgrade dialog for one tree node. Invalidate caches the node's next-grade
 * upgrade info and requirements, then builds the display lists from them. It runs in the
 * constructor and again whenever the node's grade changes. Job and resource changes only re-raise
 * the affordability properties, which read the cached requirements live. CanUpgrade and
 * CanUpgradeInstantly both need the requirements met and a grade left; they differ in how a
 * running research job blocks them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio
{
    /// <summary>
    /// 技能強化ダイアログのモデル。ノードのグレードが変わると一覧を作り直し、研究ジョブや資源が
    /// 変わると強化できるかを通知し直す。
    /// </summary>
    public class AbilityUpgradeDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Every property derived from _info, _requirements or the rebuilt lists must be named
        /// here. Otherwise bindings keep showing the previous grade after Invalidate.
        /// </summary>
        static readonly string[] InvalidatedProperties =
        {
            nameof(IsMax), nameof(RequiredSeconds), nameof(OriginalRequiredSeconds), nameof(Abilities),
            nameof(RequirementResearches), nameof(RequirementConsumables), nameof(RequirementResources),
            nameof(UpgradeAmenities), nameof(UpgradeRewards), nameof(CanUpgrade), nameof(CanUpgradeInstantly),
            nameof(InstantlyPriceSufficiency), nameof(InstantlyPrice),
        };

        readonly InventoryItemHolder<JobContentModel> _relatedJob;
        AbilityUpgradeInfo _info;
        Requirement[] _requirements;
        bool _isDetail;

        public AbilityUpgradeDialogModel(AbilityTreeNodeContentModel contentModel)
        {
            ContentModel = contentModel;
            // Null on a hero's tree, which has no research job.
            _relatedJob = Model.GetRelatedJob();
            // This runs before any subscription exists, so the lists are filled before the first
            // binding reads them.
            Invalidate();
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // A grade change is the only event that rebuilds the cached info and lists.
            Disposables.Add(Node.Info.Grade.Changed.Subscribe(_ => Invalidate()));
            if (_relatedJob != null)
            {
                // A job starting or ending changes only who may upgrade, not what the next grade
                // needs, so there is no rebuild here.
                Disposables.Add(_relatedJob.Changed.Subscribe(_ =>
                {
                    OnPropertyChanged(nameof(JobContentModel));
                    OnPropertyChanged(nameof(CanUpgrade));
                    OnPropertyChanged(nameof(CanUpgradeInstantly));
                }));
            }
            // A resource change can decide whether the requirements are enough and whether the
            // instant price is covered.
            if (Model.Resources != null)
            {
                Disposables.Add(Model.Resources.Changed.Subscribe(_ =>
                {
                    OnPropertyChanged(nameof(CanUpgrade));
                    OnPropertyChanged(nameof(CanUpgradeInstantly));
                    OnPropertyChanged(nameof(InstantlyPriceSufficiency));
                }));
            }
        }

        /// <summary>
        /// Rebuilds the lists for the next grade. At max grade there is no next grade, so the
        /// requirement and reward lists become null.
        /// </summary>
        void Invalidate()
        {
            // The two caches are refreshed first, because the lists built below,
            // CanUpgradeInternal, InstantlyPrice and the time properties all read them.
            _info = Node.GetAbilityUpgradeInfo();
            _requirements = Node.GetRequirements().ToArray();
            Abilities = _info.UpgradeAbilities.ToArray();
            if (IsMax)
            {
                RequirementResearches = null;
                RequirementConsumables = null;
                RequirementResources = null;
                UpgradeAmenities = null;
                UpgradeRewards = null;
            }
            else
            {
                // Academy grade, required nodes and world age are shown as the research conditions.
                RequirementResearches = _requirements.Where(x => !(x is RequirementResource) && !(x is RequirementConsumable)).ToArray();
                RequirementConsumables = _requirements.OfType<RequirementConsumable>().ToArray();
                RequirementResources = _requirements.OfType<RequirementResource>().Select(x => new RequirementResourceContentModel(x)).ToArray();
                // Each reward model gets its position in the list as well as the reward itself.
                UpgradeAmenities = _info.UpgradeAmenities.Select((x, i) => new UpgradeRewardContentModel(x, i)).ToArray();
                UpgradeRewards = _info.Rewards.Select((x, i) => new UpgradeRewardContentModel(x, i)).ToArray();
            }
            // These are raised only after every list is assigned, so a listener reacting to one
            // name already sees the whole new grade.
            foreach (var name in InvalidatedProperties)
            {
                OnPropertyChanged(name);
            }
        }

        public AbilityTreeNodeContentModel ContentModel { get; }

        AbilityLearningModel Model => ContentModel.Model;

        AbilityLearningNodeBase Node => ContentModel.Node;

        public string Title => ContentModel.Name;

        public string Description => ContentModel.Description;

        public bool IsAndNode => Node.IsAndNode;

        public bool IsMax => Node.Info.IsMaxGrade;

        public TimeSpan RequiredSeconds => TimeSpan.FromSeconds(_info.RequiredSeconds);

        public TimeSpan OriginalRequiredSeconds => TimeSpan.FromSeconds(_info.OriginalRequiredSeconds);

        public AbilityUpgradeItem[] Abilities { get; private set; }

        public Requirement[] RequirementResearches { get; private set; }

        public RequirementConsumable[] RequirementConsumables { get; private set; }

        public RequirementResourceContentModel[] RequirementResources { get; private set; }

        public UpgradeRewardContentModel[] UpgradeAmenities { get; private set; }

        public UpgradeRewardContentModel[] UpgradeRewards { get; private set; }

        /// <summary>
        /// The running research job, whichever node it is for.
        /// </summary>
        public JobContentModel JobContentModel => _relatedJob?.Item;

        /// <summary>
        /// Any running research blocks a normal upgrade.
        /// </summary>
        public bool CanUpgrade => JobContentModel == null && CanUpgradeInternal;

        /// <summary>
        /// An instant upgrade is blocked only while this same node is being researched.
        /// </summary>
        public bool CanUpgradeInstantly
        {
            get
            {
                var job = JobContentModel?.Job as JobResearch;
                // Only a research job on this same tree and node blocks the instant upgrade. A job
                // of another kind, or for another node, leaves it open.
                if (job != null && job.TreeId == ContentModel.TreeId && job.NodeId == ContentModel.NodeId)
                {
                    return false;
                }
                return CanUpgradeInternal;
            }
        }

        /// <summary>
        /// IsEnough is evaluated on every read, so it follows resource changes without a rebuild.
        /// </summary>
        bool CanUpgradeInternal => !IsMax && _requirements.IsEnough();

        /// <summary>
        /// At max grade the price is 0, because there is no next grade to buy.
        /// </summary>
        public long InstantlyPrice => IsMax ? 0 : Model.GetResearchInstantlyPrice(_info.RequiredSeconds);

        public bool InstantlyPriceSufficiency => Model.ResearchInstantlyPriceSufficiency(_info.RequiredSeconds);

        /// <summary>
        /// Set when the player asks for the node's grade details.
        /// </summary>
        public bool IsDetail
        {
            get => _isDetail;
            set => SetProperty(ref _isDetail, value, nameof(IsDetail));
        }

        public Task UpgradeResearch(bool instantly)
        {
            return Model.Upgrade(ContentModel.TreeId, ContentModel.NodeId, instantly);
        }
    }
}
