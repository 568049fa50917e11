/*
 * Serves the smithy screens by turning recipe and equipment masters into info objects from the
 * player's repository, forwarding smithy actions to the item API, and ordering recipe lists.
 * Sorting goes from an ItemSort to GetEquipmentSortedType, then to a comparer in the lazily built
 * CraftEquipmentComparers table, then to OrderBy in Sort. The sort properties hold per-screen
 * choices, and OnLoggedIn puts five of them back to their defaults. The Recommend comparer reads
 * the hero's level each time it compares, so one cached comparer stays valid as the hero levels
 * up.
 */
namespace Belsavio.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Belsavio.DataModels;
    using Belsavio.Models.Notifications.Requests;

    using WelneLio;
    using WelneLio.Inventories;

    using GeneratedCommon.Tasks;

    public class SmithyModel : ChildModelBase
    {
        public enum EquipmentRecipeMasterSortType
        {
            Recommend,
            AscendingLevel,
            DescendingLevel,
            AscendingRarity,
            DescendingRarity,
        }

        public ItemSort CraftEquipmentSort { get; set; } = new ItemSort(ItemSortType.Recommend, false);

        public ItemSort CraftEquipmentSeriesItemSort { get; set; } = new ItemSort(ItemSortType.Recommend, false);

        public ItemSort UpgradeEquipmentItemSort { get; set; } = new ItemSort(ItemSortType.Grade, false);

        public ItemSort EvolutionEquipmentItemSort { get; set; } = new ItemSort(ItemSortType.Recommend, false);

        public ItemSort CombineEnhancerSort { get; set; } = new ItemSort(ItemSortType.GetOrder, false);

        public ItemSort CombineMaterialSort { get; set; } = new ItemSort(ItemSortType.GetOrder, false);

        /// <summary>
        /// Stays null until CraftEquipmentComparers is first read, and is then reused. Its
        /// comparers capture this instance, so they read ValiantLevel and Parent state at
        /// comparison time, not when the table is built.
        /// </summary>
        private Dictionary<EquipmentRecipeMasterSortType, IComparer<EquipmentRecipeMaster>> _craftEquipmentComparers;

        public StackableItemRepository Stackables => this.Parent.Repository.StackableItemRepository;

        private JobRepository JobRepository => this.Parent.Repository.JobRepository;

        public EquipmentRepository Equipments => this.Parent.Repository.EquipmentRepository;

        private MasterRepository Masters => this.Parent.Masters;

        /// <summary>
        /// Each read calls GetItemHolder again with the job list, a filter for craft-equipment
        /// jobs, and a factory that wraps a matching Job in a JobContentModel.
        /// </summary>
        public INotifyItemChangedItem<JobContentModel> CraftJob =>
            InventoryItemHolder.GetItemHolder<Job, JobContentModel>(
                    this.JobRepository.Jobs,
                    x => x.IsCraftEquipment,
                    j => new JobContentModel(this.Parent.Jobs, j, true, true));

        /// <summary>
        /// Takes the first city building whose master is a Smithy, or the type's default when the
        /// city has none, so callers must handle that case.
        /// </summary>
        public BuildingOutline SmithyBuildingOutline =>
            this.Parent.City.GetBuildings()
                        .FirstOrDefault(x => x.BuildingMaster.Discriminator == BuildingMasterType.Smithy);

        #region HttpResponses
        /// <summary>
        /// Restores the same defaults the property initializers use, so sort choices made before
        /// this login do not carry into the new one.
        /// </summary>
        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            this.CraftEquipmentSort = new ItemSort(ItemSortType.Recommend, false);
            this.CraftEquipmentSeriesItemSort = new ItemSort(ItemSortType.Recommend, false);
            this.UpgradeEquipmentItemSort = new ItemSort(ItemSortType.Grade, false);
            this.CombineEnhancerSort = new ItemSort(ItemSortType.GetOrder, false);
            this.CombineMaterialSort = new ItemSort(ItemSortType.GetOrder, false);
        }

        public CraftEquipmentInfo CreateCraftEquipmentInfo(
            int equipmentRecipeMasterId, int? requiredEquipmentId, bool isGalleryQuestCompleted = false)
        {
            // With no required equipment the id is read as a creation recipe. Otherwise the
            // upgrade recipe is tried first, and the evolution recipe is looked up only when that
            // returns null. For example, id 5 with equipment 12 uses upgrade recipe 5 if it
            // exists, else evolution recipe 5.
            var recipe = requiredEquipmentId == null
                         ? this.Masters.GetEquipmentCreationRecipe(equipmentRecipeMasterId)
                         : this.Masters.GetEquipmentUpgradeRecipe(equipmentRecipeMasterId) ??
                           this.Masters.GetEquipmentEvolutionRecipe(equipmentRecipeMasterId);
            return this.CreateCraftEquipmentInfo(recipe, requiredEquipmentId, isGalleryQuestCompleted);
        }

        public CraftEquipmentInfo CreateDummyEvolveEquipmentInfo(int recipeMasterId, bool isGalleryQuestCompleted = false)
        {
            // Always looks up the evolution recipe but passes null as the required equipment, so
            // the info is built without any owned equipment behind it.
            return this.CreateCraftEquipmentInfo(this.Masters.GetEquipmentEvolutionRecipe(recipeMasterId), null, isGalleryQuestCompleted);
        }

        public CraftEquipmentInfo CreateCraftEquipmentInfo(EquipmentRecipeMaster equipmentRecipe, int? requiredEquipmentId, bool isGalleryQuestCompleted = false)
        {
            return equipmentRecipe.ToCraftInfo(this.Parent.Repository, requiredEquipmentId, isGalleryQuestCompleted);
        }

        /// <summary>
        /// Unlike CreateCraftEquipmentInfo, this always uses the evolution recipe and passes along
        /// caller-supplied ability displays, such as those GetInstanceAbilityCandidatesAsync
        /// yields.
        /// </summary>
        public CraftEquipmentInfo CreateEvolutionEquipmentInfo(
            int equipmentRecipeMasterId, int? requiredEquipmentId, IEnumerable<AbilityDisplay> abilities)
        {
            return this.Masters.GetEquipmentEvolutionRecipe(equipmentRecipeMasterId)
                        .ToEvolutionInfo(this.Parent.Repository, requiredEquipmentId, abilities);
        }

        public IEnumerable<CraftEquipmentInfo> CreateCraftEquipmentInfos(Material material)
        {
            // Only creation recipes are searched. A recipe matches when any of its required
            // materials has the material's MasterId. Results come out by ascending RequiredLevel
            // of the equipment, and because the query is deferred the infos are rebuilt on each
            // enumeration.
            return this.Parent.Masters.EquipmentCreationRecipes
                        .Where(x => x.RequiredMaterials.Any(y => y.MasterId == material.MasterId))
                        .Select(x => this.CreateCraftEquipmentInfo(x, requiredEquipmentId: null))
                        .OrderBy(x => x.Recipe.EquipmentMaster.RequiredLevel);
        }

        public RedrawInstanceAbilityInfo CreateRedrawInstanceAbilityInfo(InstanceAbilityRedrawRecipeMaster recipeMaster) => recipeMaster.ToRedrawInstanceAbilityInfo(this.Parent.Repository);

        public RedrawInstanceAbilityInfo CreateRedrawInstanceAbilityInfo(InstanceAbilityAdditionalRedrawRecipeMaster recipeMaster) => recipeMaster.ToRedrawInstanceAbilityInfo(this.Parent.Repository);

        public Material CreateDummyMaterials(MaterialMaster master)
        {
            return this.Stackables.GetMaterialOrDummy(master.Id);
        }

        /// <summary>
        /// Hidden series are dropped, and the rest are ordered by ascending Order.
        /// </summary>
        public IEnumerable<EquipmentSeriesMaster> GetEquipmentSeriesMasters() => this.Parent.Masters.EquipmentSeriess.Where(s => !s.IsHide).OrderBy(x => x.Order);

        /// <summary>
        /// Returns the first series whose material list holds this material's master id, or null
        /// when no series does.
        /// </summary>
        public EquipmentSeriesMaster GetEquipmentSeriesMaster(Material material) => this.Parent.Masters.EquipmentSeriess.Where(s => s.MaterialMasterIds.Contains(material.MasterId)).FirstOrDefault();
        #endregion

        #region HttpRequests

        private IItemApi Api => this.Parent.Api;

        public Task CombineEnhancerAsync(Enhancer enhancer, int? equipmentId)
        {
            // When a target equipment id is given, the caller's enhancer object is changed to
            // quantity 1 before sending. Without one, its quantity is sent unchanged.
            if (equipmentId != null)
            {
                enhancer.Quantity = 1L;
            }
            return this.Api.CombineEnhancerAsync(enhancer, equipmentId);
        }

        public Task CombineMaterialAsync(Material material) => this.Api.CombineMaterialAsync(material);

        public Task CreateEquipmentAsync(int equipmentRecipeMasterId, bool instantly) => this.Api.CreateEquipmentAsync(equipmentRecipeMasterId, instantly);

        public Task UpgradeEquipmentAsync(int equipmentId, int equipmentRecipeMasterId, bool instantly) => this.Api.UpgradeEquipmentAsync(equipmentId, equipmentRecipeMasterId, instantly);

        public Task<GetSmithyInfoResponse> GetSmithyInfoAsync() => this.Api.GetSmithyInfoAsync();

        public Task AcquireCraftedEquipmentAsync(int equipmentId, int equipmentMasterId, int grade)
        {
            Task task = this.Api.AcquireSmithyInfoCraftedAsync(equipmentId);
            // The reward notification is queued only after the acquire call succeeds. Its rewards
            // come from the grade master for the given equipment master and grade.
            return task.OnSuccess(() =>
            {
                var gradeMaster = this.Masters.GetEquipment(equipmentMasterId).GetGradeMaster(grade);
                Notification.Enqueue(new NotificationCraftEquipmentReward(gradeMaster.CraftRewards));
            });
        }

        public Task<IEnumerable<SmithyInfo>> GetCraftedEquipmentHistoryAsync()
        {
            return this.Api.GetSmithyInfosCraftHistoryAsync()
                    .OnSuccess(r => r.SmithyInfos.OrderByDescending(x => x.AcquiredDate.Value.Ticks).AsEnumerable());
        }

        public Task<IEnumerable<AbilityDisplay>> GetInstanceAbilityCandidatesAsync(int equipmentMasterId)
        {
            return this.Api.GetInstanceAbilityCandidatesAsync(equipmentMasterId)
                        .OnSuccess(x => x.InstanceAbilities.Select(ability =>
                                new AbilityDisplay(ability.Ability.Index, ability.Ability.Value, this.Masters)));
        }

        public Task RedrawInstanceAbilityAsync(int equipmentId) => this.Api.RedrawInstanceAbilityAsync(equipmentId);

        public Task AdditionalRedrawInstanceAbilityAsync() => this.Api.AdditionalRedrawInstanceAbilityAsync();

        public Task AcquireSmithyInfoInstanceAbilityRedrawAsync(int equipmentId, int? instanceAbilityCandidateId) => this.Api.AcquireSmithyInfoInstanceAbilityRedrawAsync(equipmentId, instanceAbilityCandidateId);
        #endregion

        /// <summary>
        /// Read fresh on each access, which lets the Recommend comparer follow the hero's current
        /// level.
        /// </summary>
        private int ValiantLevel => this.Parent.Repository.ValiantRepository.Hero.Item.Level;

        public Dictionary<EquipmentRecipeMasterSortType, IComparer<EquipmentRecipeMaster>> CraftEquipmentComparers
        {
            get
            {
                return this._craftEquipmentComparers ??
                        (this._craftEquipmentComparers = new Dictionary<EquipmentRecipeMasterSortType, IComparer<EquipmentRecipeMaster>>
                {
                    { EquipmentRecipeMasterSortType.Recommend, new DelegateComparer<EquipmentRecipeMaster>((x, y) =>
                    {
                        // Recipes the hero can already use come first. For example, at level 30, x
                        // needing 25 and y needing 40 gives xLevelMet true and yLevelMet false,
                        // and false.CompareTo(true) is -1, so x sorts before y. When both are on
                        // the same side, the descending flag is xLevelMet, the same flag the
                        // DescendingLevel entry passes. Usable recipes are thus ordered as in
                        // descending level, and those not yet usable as in ascending level.
                        var level = this.ValiantLevel;
                        var xLevelMet = x.RequiredLevel <= level;
                        var yLevelMet = y.RequiredLevel <= level;
                        if (xLevelMet != yLevelMet)
                        {
                            return yLevelMet.CompareTo(xLevelMet);
                        }
                        else
                        {
                            return ItemSortHelper.RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, xLevelMet);
                        }
                    }) },
                    { EquipmentRecipeMasterSortType.AscendingLevel, new DelegateComparer<EquipmentRecipeMaster>((x, y) => ItemSortHelper.RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, false)) },
                    { EquipmentRecipeMasterSortType.DescendingLevel, new DelegateComparer<EquipmentRecipeMaster>((x, y) => ItemSortHelper.RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, true)) },
                    { EquipmentRecipeMasterSortType.AscendingRarity, new DelegateComparer<EquipmentRecipeMaster>((x, y) => ItemSortHelper.RarityComparer(x.EquipmentMaster, y.EquipmentMaster, false)) },
                    { EquipmentRecipeMasterSortType.DescendingRarity, new DelegateComparer<EquipmentRecipeMaster>((x, y) => ItemSortHelper.RarityComparer(x.EquipmentMaster, y.EquipmentMaster, true)) },
                });
            }
        }

        /// <summary>
        /// 進化できる装備マスタリストをソートして返す
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> GetSortedEquipmentEvolutionRecipeMasters(BodyPart part, ItemSort sort)
        {
            // Keeps only the evolution recipes for the given body part before sorting.
            var source = this.Parent.Masters.EquipmentEvolutionRecipes.Where(x => x.Part == part);
            return this.Sort(source, sort);
        }

        /// <summary>
        /// 作れる装備マスタリストを返す
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> GetSortedEquipmentCreationRecipeMasters(BodyPart part, ItemSort sort)
        {
            // Keeps only the creation recipes for the given body part before sorting.
            var source = this.Parent.Masters.EquipmentCreationRecipes.Where(x => x.Part == part);
            return this.Sort(source, sort);
        }

        /// <summary>
        /// ソートして返す
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> GetSortedEquipmentCreationRecipeMastersBySeries(int seriesMasterId, ItemSort sort)
        {
            // Takes the creation recipes of one series, looked up by its master id, before
            // sorting.
            var source = this.Parent.Masters.GetEquipmentSeries(seriesMasterId).GetEquipmentCreationRecipes();
            return this.Sort(source, sort);
        }

        public IEnumerable<EquipmentRecipeMaster> Sort(IEnumerable<EquipmentRecipeMaster> masters, ItemSort sort)
        {
            // The comparer is picked when this is called, but the ordering is deferred.
            // Comparisons, and the hero level they read, happen only when the result is
            // enumerated, and OrderBy keeps ties in source order.
            return masters.OrderBy(e => e, this.CraftEquipmentComparers[this.GetEquipmentSortedType(sort)]);
        }

        /// <summary>
        /// レシピついてるソート種類に合わせて <see cref="EquipmentRecipeMasterSortType"/> を返す
        /// </summary>
        public EquipmentRecipeMasterSortType GetEquipmentSortedType(ItemSort sort)
        {
            // Only Level, Rarity and Recommend map to a recipe sort. Recommend ignores
            // IsDescending, and any other type throws. Grade and GetOrder, used as defaults by
            // some of the sort properties above, are among those that throw.
            switch (sort.SortType)
            {
                case ItemSortType.Level:
                    return sort.IsDescending ? EquipmentRecipeMasterSortType.DescendingLevel : EquipmentRecipeMasterSortType.AscendingLevel;
                case ItemSortType.Rarity:
                    return sort.IsDescending ? EquipmentRecipeMasterSortType.DescendingRarity : EquipmentRecipeMasterSortType.AscendingRarity;
                case ItemSortType.Recommend:
                    return EquipmentRecipeMasterSortType.Recommend;
                default:
                    throw new Exception("ありえないソートタイプ");
            }
        }
    }
}
