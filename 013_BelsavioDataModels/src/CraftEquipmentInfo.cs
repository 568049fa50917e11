/*
 * CraftEquipmentInfo presents one equipment recipe to the crafting screen. Its constructor takes
 * the repositories it needs from a SyncRepository, watches the smithy building and the
 * craft-equipment job, and for evolution recipes builds a placeholder of the required equipment.
 * Derived properties turn master values into displayed cost and time by dividing them by city
 * ability ratios. They also gather every shortage into CraftEquipmentLack flags. A preview of the
 * crafted equipment is cached until RequiredEquipment changes. Changed merges four change streams,
 * and CraftEquipmentLackExtensions exposes the flags one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class CraftEquipmentInfo
    {
        #region ﾌﾟﾗｲﾍﾞｰﾄ
        private readonly SyncRepository _repository;
        private readonly EquipmentRepository _equipmentRepository;

        /// <summary>
        /// Filtered to smithy buildings; it feeds only the Changed stream.
        /// </summary>
        private InventoryItemHolder<BuildingOutline> _buildingItemHolder;
        private ICurrentRepository _currentRepository;
        private CityAbility _cityAbility;

        private INotifyItemChangedInventory<Material> _inventoryMaterial;


        /// <summary>
        /// Base for the instance-ability growth ratio: a master ratio r scales a value by (10000 +
        /// r) / 10000, so r = 500 gives 1.05.
        /// </summary>
        const double GainDenominator = 10000d;

        /// <summary>
        /// Built on first access to Changed and reused afterwards.
        /// </summary>
        private IObservable<object> _changed;

        /// <summary>
        /// Preview cache; the RequiredEquipment setter clears it so the next read rebuilds it from
        /// the new base item.
        /// </summary>
        private Equipment _craftedEquipment;

        /// <summary>
        /// Abilities of the selected material; when null, the preview keeps the material's own
        /// instance ability.
        /// </summary>
        private IEnumerable<AbilityDisplay> _selectedEquipmentInstanceAbilities;
        #endregion

        #region インスタンスのプロパティ
        /// <summary>
        /// 作業中のJob
        /// </summary>
        public InventoryItemHolder<Job> RelatedJob { get; }

        /// <summary>
        /// 生産ﾚｼﾋﾟ
        /// </summary>
        public EquipmentRecipeMaster Recipe { get; }
        #endregion

        #region インスタンスのメソッド
        /// <summary>
        /// 上書きする場合に必要なEquipment(ここには含まれない)
        /// </summary>
        public EquipmentMaster RequiredEquipmentMaster => Recipe.RequiredEquipmentMaster;

        /// <summary>
        /// 上書きする場合に必要なEquipmentが不足しているかどうか
        /// </summary>
        public IItemSufficiency<Equipment> EquipmentSufficiency => _equipmentSufficiency;

        /// <summary>
        /// Set only for Evolution recipes; EquipmentSufficiency returns null for every other recipe
        /// type.
        /// </summary>
        private Equipment _equipmentSufficiency = null;

        /// <summary>
        /// 上書きする場合に必要なEquipmentを一つも所持していないかどうか
        /// </summary>
        public bool IsRequiredEquipmentLack => RequiredEquipmentMaster != null && !_equipmentRepository.Equipments.Items.Any(x => x.EquipmentMaster.Id == this.Recipe.RequiredEquipmentMasterId.Value);

        /// <summary>
        /// このインスタンスの状態が変わったときに発火する
        /// </summary>
        public IObservable<object> Changed
        {
            get
            {
                // Returns the same merged instance on every later access.
                if (_changed != null) return _changed;
                // Each source is cast to object so the four streams of different types can be
                // merged; a change in any one of them fires Changed.
                _changed = Observable.Merge(
                    _buildingItemHolder.Changed.Select(x => (object)x),

                    RelatedJob.Changed.Select(x => (object)x),

                    _currentRepository.ResourceChanged.Select(x => (object)x),

                    _inventoryMaterial.Changed.Select(x => (object)x)
                );
                return _changed;
            }
        }

        /// <summary>
        /// RequiredEquipmentId and abilities are optional. Only the id feeds the preview; the
        /// abilities are used only when an evolution preview recalculates the instance ability.
        /// </summary>
        internal CraftEquipmentInfo(SyncRepository repository, EquipmentRecipeMaster recipeMaster, int? RequiredEquipmentId, bool isGalleryQuestCompleted = false, IEnumerable<AbilityDisplay> abilities = null)
        {
            Recipe = recipeMaster;
            _repository = repository;
            _equipmentRepository = _repository.EquipmentRepository;
            _selectedEquipmentInstanceAbilities = abilities;
            _buildingItemHolder = InventoryItemHolder.GetItemHolder<BuildingOutline>(repository.BuildingOutlines, x => x.BuildingMaster.Discriminator == BuildingMasterType.Smithy);
            // Status reads this holder, so any running craft-equipment job blocks every recipe.
            RelatedJob = InventoryItemHolder.GetItemHolder<Job>(repository.Jobs, x => x.IsCraftEquipment);
            _currentRepository = repository.Current;
            _cityAbility = repository.CityAbility;
            _inventoryMaterial = repository.Materials;
            IsGalleryQuestCompleted = isGalleryQuestCompleted;

            // Assigning through the setter also clears the preview cache, which is still empty at
            // this point.
            if (RequiredEquipmentId.HasValue)
                RequiredEquipment = _equipmentRepository.GetEquipment(RequiredEquipmentId.Value);

            //上書きする場合は必要なEquipmentのダミーを作成する
            if (recipeMaster.RecipeType == EquipmentRecipeType.Evolution)
            {
                // Base slots of the target master plus those unlocked by the city for its part and
                // the recipe grade: for example, 2 base and 1 unlocked gives 3 empty slots.
                int slotCount = recipeMaster.EquipmentMaster.EnhancerSlot + _cityAbility.GetUnlockedEnhancerSlotCount(recipeMaster.EquipmentMaster.Part, Recipe.Grade);
                var enhancerSlots = Enumerable.Range(0, slotCount).Select(_ => new EnhancerSlot()).ToArray();
                // The required master id and grade are read with .Value, so an Evolution recipe
                // without them throws InvalidOperationException here.
                _equipmentSufficiency = new Equipment(-1, recipeMaster.RequiredEquipmentMasterId.Value, recipeMaster.RequiredEquipmentGrade.Value, enhancerSlots, null)
                    .With(_repository)
                    .With(_repository.Masters);
            }
        }

        /// <summary>
        /// 足りない材料を検知するのに利用している
        /// </summary>
        public CraftSufficiency<Material> CraftSufficiency => GetCraftSufficiency();

        /// <summary>
        /// Built fresh on each access, so it always reflects the current material inventory.
        /// </summary>
        CraftSufficiency<Material> GetCraftSufficiency() => new CraftSufficiency<Material>(_inventoryMaterial, Recipe.RequiredMaterials);

        /// <summary>
        /// 上書きする場合に必要なEquipment
        /// </summary>
        public Equipment RequiredEquipment
        {
            get { return _requiredEquipment; }
            set
            {
                _requiredEquipment = value;
                // The preview depends on the chosen base item, so rebuild it on next access.
                _craftedEquipment = null;
            }
        }

        private Equipment _requiredEquipment;

        /// <summary>
        /// 生産または上書きする予定のEquipment
        /// </summary>
        public Equipment CraftedEquipment => _craftedEquipment ?? (_craftedEquipment = CreateDummyEquipment(Recipe.EquipmentMasterId, Recipe.Grade, _repository));
        #endregion

        #region シリアライズされないプロパティ
        /// <summary>
        /// 実際に表示される金額
        /// </summary>
        public int Cost => (int)Math.Round(OriginalCost / (_repository.CityAbility.CraftCostGain.GainToRatio()));

        /// <summary>
        /// マスター上の消費コイン
        /// </summary>
        public int OriginalCost => Recipe.Cost;

        /// <summary>
        /// Cost divides the recipe cost by the craft cost ratio and rounds to even at midpoints:
        /// with a ratio of 1.25, 1000 becomes 800. This requirement carries that discounted amount
        /// as coin.
        /// </summary>
        public RequirementResource GetRequirementCost() => new RequirementResource(new ParameterIndexedValue(ParameterCode.Coin, Cost))
            .With(_repository.RequiredRepository);

        /// <summary>
        /// 生産規格検査の結果
        /// </summary>
        public CraftEquipmentAvailability Status
        {
            get
            {
                // Any job in the holder makes the result HasJob, whatever the recipe.
                if (RelatedJob.Item != null) return CraftEquipmentAvailability.HasJob;

                return CraftEquipmentAvailability.Possible;
            }
        }

        /// <summary>
        /// 完成済みのEquipmentが存在しているかどうか
        /// </summary>
        public bool IsCreated
        {
            get
            {
                // While evolving an existing item this is always false. Otherwise it checks
                // GetEquipments(0) for an item whose master matches the preview, which builds the
                // preview if it is not yet cached.
                if (RequiredEquipment != null)
                    return false;
                return _equipmentRepository.GetEquipments(0).Any(x => x.MasterId == CraftedEquipment.MasterId);
            }
        }

        public InventoryCapacity EquipmentCapacity => _equipmentRepository.EquipmentCapacity.Item;
        #endregion

        #region シリアライズされないプロパティ(internalは内部的に判定するのに使う)
        public int TotalEquipmentCount => _equipmentRepository.TotalCount;

        internal CraftEquipmentLack LackTypes
        {
            get
            {
                // Flags combine, so one recipe can lack material, coin and capacity at the same
                // time.
                var lack = CraftEquipmentLack.None;

                //足りない材料を検知する
                if (!CraftSufficiency.IsEnough) lack |= CraftEquipmentLack.Material;

                //不足しているリソースを検知する
                var currentCoin = _currentRepository.GetCurrentIncrement((ParameterCode)ResourceType.Coin);
                // Compared against the discounted Cost, not the master cost.
                if (currentCoin < Cost)
                    lack |= CraftEquipmentLack.Coin;

                //不足しているEquipmentの枠を検知
                if (Recipe.IsCreation && _equipmentRepository.IsCapacityLack)
                    lack |= CraftEquipmentLack.Capacity;

                // The preview must have more available slots than the index of the last filled
                // slot in the base item. With filled slots at 0 and 2 it needs at least 3. With no
                // filled slot FindLastIndex gives -1, so this check always passes.
                if (Recipe.IsEvolution && RequiredEquipment != null)
                    if (!(CraftedEquipment.AvailableEnhancerSlots.Count() > Array.FindLastIndex(RequiredEquipment.AvailableEnhancerSlots, x => !x.IsEmpty)))
                        lack |= CraftEquipmentLack.EnhancerSlot;

                // An evolution recipe with no chosen base item always lacks equipment.
                if (Recipe.IsEvolution && RequiredEquipment == null)
                    lack |= CraftEquipmentLack.Equipment;

                return lack;
            }
        }

        /// <summary>
        /// 実際に表示される必要秒数
        /// </summary>
        public int RequiredSeconds => (int)Math.Round(Recipe.RequiredSeconds / (_cityAbility.CraftSpeedBoostedGain.GainToRatio()));

        /// <summary>
        /// マスター上の必要秒数
        /// </summary>
        public int OriginalRequiredSeconds => Recipe.RequiredSeconds;

        /// <summary>
        /// RequiredSeconds divides the recipe seconds by the craft speed ratio and rounds, so the
        /// instant price is based on the shortened time.
        /// </summary>
        public long InstantlyPrice => _repository.JobRepository.GetInstantlyPrice(RequiredSeconds, RelatedJobType);

        /// <summary>
        /// Only flags inside the CannotCraft mask block crafting; other flags are reported but
        /// still allow it.
        /// </summary>
        public bool CanCraft => (LackTypes & CraftEquipmentLack.CannotCraft) == 0;

        /// <summary>
        /// Also requires the ChargeCoin balance to reach the instant price.
        /// </summary>
        public bool CanCraftInstantly => CanCraft && _currentRepository.GetPointItem(ParameterCode.ChargeCoin).Value >= InstantlyPrice;

        private JobType RelatedJobType => Recipe.RelatedJobType;
        #endregion

        #region レシピに関わるプロパティ
        /// <summary>
        /// 生産レシピのタイプ
        /// </summary>
        public EquipmentRecipeType RecipeType => Recipe.RecipeType;

        public bool IsGalleryQuestCompleted { get; }
        #endregion

        /// <summary>
        /// このクラスで利用するダミーのEquipmentの作成
        /// </summary>
        private Equipment CreateDummyEquipment(int masterId, int grade, SyncRepository repository)
        {
            EquipmentMaster equipmentMaster = repository.Masters.GetEquipment(masterId);

            EnhancerSlot[] enhancerSlots = null;
            EquipmentInstanceAbility equipmentInstanceAbility = null;

            // With a base item, the preview keeps its slot ids and, where possible, its instance
            // ability.
            if (RequiredEquipment != null)
            {
                var requiredSlotCount = RequiredEquipment.AvailableEnhancerSlots.Count();
                int slotCount = equipmentMaster.EnhancerSlot + _cityAbility.GetUnlockedEnhancerSlotCount(equipmentMaster.Part, grade);

                // When the base item's available count equals the master's base count, every slot
                // id of the base item is copied and no unlocked extra slots are added.
                if (requiredSlotCount == equipmentMaster.EnhancerSlot)
                {
                    enhancerSlots = RequiredEquipment.EnhancerSlots.Select(x => new EnhancerSlot(x.Id)).ToArray();
                }
                else
                {
                    var oldSlots = RequiredEquipment.AvailableEnhancerSlots;
                    // Builds slotCount slots, copying ids where the base item has a slot and
                    // marking the rest as dummy. For example, with 3 available old slots and
                    // slotCount 4, slots 0 to 2 keep their ids and slot 3 is an empty dummy.
                    var newEnhancerSlots = Enumerable.Range(0, slotCount).Select((x, i) =>
                    {
                        bool isDummy = i >= requiredSlotCount;
                        if (i >= oldSlots.Length)
                        {
                            var emptySlot = new EnhancerSlot();
                            emptySlot.IsDummy = isDummy;
                            return emptySlot;
                        }
                        else
                        {
                            var slot = new EnhancerSlot(oldSlots[i].Id);
                            slot.IsDummy = isDummy;
                            return slot;
                        }

                    }).ToArray();
                    enhancerSlots = newEnhancerSlots;
                }

                //上書きする場合は選択した素材のステータスを表示する。
                if (RequiredEquipment.InstanceAbility != null && Recipe.IsEvolution && _selectedEquipmentInstanceAbilities != null)
                    equipmentInstanceAbility = GetEvolutionInstanceAbility(RequiredEquipment.InstanceAbility.Ability);
                else
                    equipmentInstanceAbility = RequiredEquipment.InstanceAbility;
            }
            else
            {
                // Without a base item: only the master's base slot count, all empty, and no
                // instance ability.
                enhancerSlots = Enumerable.Range(0, equipmentMaster.EnhancerSlot).Select(x => new EnhancerSlot()).ToArray();
            }

            //作りたいEquipmentのダミーを作成する
            var dummyEquipment = new Equipment(-1, masterId, grade, enhancerSlots, equipmentInstanceAbility);
            // Both the master repository and the sync repository are attached before the preview
            // is returned.
            dummyEquipment.With(repository.Masters);
            dummyEquipment.With(repository);
            return dummyEquipment;
        }

        EquipmentInstanceAbility GetEvolutionInstanceAbility(AbilityIndexedValue ability)
        {
            //上書きする場合に限定
            ability = ability.DeepClone(); //Evolutionの表示計算に外部からのAbility状態をのぞいているので、Cloneする
            int growthRatiohogeOriginal = 0;
            // A matching index in the selected list wins, and its value is used directly.
            if (_selectedEquipmentInstanceAbilities.Any(abi => abi.Index == ability.Index))//素材lvで継承候補アビリティ(Lv0も含む)
            {
                ability.Value = _selectedEquipmentInstanceAbilities.First(abi => abi.Index == ability.Index).Value;//素材に継承候補が存在しているのでその値を入れる
            }
            else//素材lvで継承候補外アビリティ
            {
                // Removes the base item's growth ratio and applies the target's ratio; a null
                // ratio counts as 0. Example: value 1100 with material ratio 1000 gives 1100 /
                // 11000 × 10000 = 1000; with target ratio 2000 that becomes 1000 × 12000 / 10000 =
                // 1200.
                growthRatiohogeOriginal = (int)Math.Round(RequiredEquipment.InstanceAbility.Ability.Value / (GainDenominator + (RequiredEquipment.EquipmentMaster.InstanceAbilityIncrementRatio ?? 0)) * GainDenominator, MidpointRounding.AwayFromZero); //素材の生値
                ability.Value = (int)Math.Round(growthRatiohogeOriginal * (GainDenominator + (Recipe.EquipmentMaster.InstanceAbilityIncrementRatio ?? 0)) / GainDenominator, MidpointRounding.AwayFromZero);//素材に継承候補が存在しないため、Card側の スキル成長率-素材 を利用して算出した値を入れる
            }

            // The rank comes from the base item unchanged.
            return new EquipmentInstanceAbility(ability, RequiredEquipment.InstanceAbility.Rank);
        }
    }

    /// <summary>
    /// CraftEquipmentLackの補助拡張
    /// </summary>
    public static class CraftEquipmentLackExtensions
    {
        /// <summary>
        /// True only when every bit of target is set, so a target of None always gives true.
        /// </summary>
        internal static bool HasFlag(this CraftEquipmentLack self, CraftEquipmentLack target) => (self & target) == target;

        /// <summary>
        /// コインが不足しているかどうか。
        /// </summary>
        public static bool LacksCoin(this CraftEquipmentInfo self)
            => HasFlag(self.LackTypes, CraftEquipmentLack.Coin);

        /// <summary>
        /// 足りない生産素材を保持しているかどうか
        /// </summary>
        public static bool LacksMaterial(this CraftEquipmentInfo self) => HasFlag(self.LackTypes, CraftEquipmentLack.Material);

        /// <summary>
        /// 装備の所持枠が足りないかどうか
        /// </summary>
        public static bool LacksCapacity(this CraftEquipmentInfo self) => HasFlag(self.LackTypes, CraftEquipmentLack.Capacity);

        /// <summary>
        /// 上書きする場合に必要なエンチャントの枠が足りないかどうか
        /// </summary>
        public static bool LacksEnhancerSlot(this CraftEquipmentInfo self) => HasFlag(self.LackTypes, CraftEquipmentLack.EnhancerSlot);

        /// <summary>
        /// 上書きする場合に必要な素材の装備を保持しているかどうか
        /// </summary>
        public static bool LacksEquipment(this CraftEquipmentInfo self) => HasFlag(self.LackTypes, CraftEquipmentLack.Equipment);
    }
}
