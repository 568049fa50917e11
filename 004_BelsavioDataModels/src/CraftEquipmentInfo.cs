/*
 * Describes one equipment crafting recipe against the player's current state. The constructor
 * finds the smithy building and the craft-equipment job in the sync repository, resolves the
 * optional source equipment, and builds a preview of the result with id -1. Cost and duration are
 * recomputed on every read by dividing the recipe's base values by city ability gain ratios.
 * LackTypes gathers material, coin, capacity and enhancer-slot shortfalls into flags, which
 * CanCraft and the extension methods read. Only the merged change stream, the source equipment and
 * the preview are held; everything else is read live, so views re-query properties when Changed
 * fires.
 */
using GeneratedCommon;
using WelneLio.Inventories;
using System;
using System.Reactive.Linq;
using System.Linq;

namespace Belsavio.DataModels
{
    public partial class CraftEquipmentInfo
    {
        private readonly SyncRepository _repository;
        private readonly EquipmentRepository _equipmentRepository;

        private InventoryItemHolder<BuildingOutline> _buildingItemHolder;
        private ICurrentRepository _currentRepository;
        private CityAbility _cityAbility;
        private INotifyItemChangedInventory<Material> _inventoryMaterial;

        public InventoryItemHolder<Job> RelatedJob { get; }

        public EquipmentRecipeMaster Recipe { get; }

        /// <summary>
        /// Built on first read and reused afterwards. The four sources are cast to object so their
        /// different element types can merge into one stream, which means subscribers learn only
        /// that something changed, not what changed.
        /// </summary>
        private IObservable<object> _changed;
        public IObservable<object> Changed
        {
            get
            {
                if (_changed == null)
                {
                    _changed = Observable.Merge(
                        _buildingItemHolder.Changed.Select(x => (object)x),
                        RelatedJob.Changed.Select(x => (object)x),
                        _currentRepository.ResourceChanged.Select(x => (object)x),
                        _inventoryMaterial.Changed.Select(x => (object)x)
                    );
                }
                return _changed;
            }
        }

        /// <summary>
        /// RequiredEquipmentId is null for recipes without source equipment. In that case
        /// RequiredEquipment stays null and the preview gets fresh empty slots.
        /// </summary>
        internal CraftEquipmentInfo(SyncRepository repository, EquipmentRecipeMaster recipeMaster, int? RequiredEquipmentId)
        {
            this.Recipe = recipeMaster;
            _repository = repository;
            _equipmentRepository = _repository.EquipmentRepository;

            _buildingItemHolder = InventoryItemHolder.GetItemHolder(repository.BuildingOutlines, x => x.BuildingMaster.Discriminator == BuildingMasterType.Smithy);
            RelatedJob = InventoryItemHolder.GetItemHolder(repository.Jobs, x => x.IsCraftEquipment);

            _currentRepository = repository.Current;
            _cityAbility = repository.CityAbility;
            _inventoryMaterial = repository.Materials;

            if (RequiredEquipmentId.HasValue)
            {
                RequiredEquipment = _equipmentRepository.GetEquipment(RequiredEquipmentId.Value);
            }

            // Must run after RequiredEquipment is assigned, because the preview copies that
            // equipment's slots and instance ability.
            CraftedEquipment = CreateDummyEquipment(this.Recipe.EquipmentMasterId, this.Recipe.Grade, this.RequiredEquipment, _repository);
        }
    }

    public partial class CraftEquipmentInfo
    {
        /// <summary>
        /// A new CraftSufficiency is built on every read, so it always compares current material
        /// stock with the recipe's requirements.
        /// </summary>
        public CraftSufficiency<Material> CraftSufficiency { get { return GetCraftSufficiency(); } }

        private CraftSufficiency<Material> GetCraftSufficiency()
        {
            return new CraftSufficiency<Material>(_inventoryMaterial, this.Recipe.RequiredMaterials);
        }

        public Equipment RequiredEquipment { get; }

        public Equipment CraftedEquipment { get; }

        public int Cost
        {
            get
            {
                // The base cost is divided by the gain ratio and rounded with Math.Round's default
                // banker's rounding. For example, cost 1000 with ratio 1.25 gives 800, while cost
                // 5 with ratio 2 gives 2.5, which rounds to 2.
                double ratio = _repository.CityAbility.CraftCostGain.GainToRatio();
                return (int)Math.Round(OriginalCost / ratio);
            }
        }

        public int OriginalCost
        {
            get { return this.Recipe.Cost; }
        }

        public CraftEquipmentAvailability Status
        {
            get
            {
                // Any existing craft-equipment job yields HasJob, whatever recipe it belongs to,
                // because the holder is filtered only by IsCraftEquipment.
                if (RelatedJob.Item != null)
                    return CraftEquipmentAvailability.HasJob;
                return CraftEquipmentAvailability.Possible;
            }
        }

        public bool IsCreated
        {
            get
            {
                // Whenever source equipment is present the result is false. Otherwise it checks
                // whether any equipment from GetEquipments(0) shares the preview's master id.
                if (RequiredEquipment != null)
                    return false;

                return _equipmentRepository.GetEquipments(0).Any(x => x.MasterId == this.CraftedEquipment.MasterId);
            }
        }

        public InventoryCapacity EquipmentCapacity { get { return _equipmentRepository.EquipmentCapacity.Item; } }

        internal CraftEquipmentLack LackTypes
        {
            get
            {
                // Flags are added independently, so several shortfalls can be reported together;
                // missing materials plus too few coins gives Material | Coin.
                var result = CraftEquipmentLack.None;

                if (!this.CraftSufficiency.IsEnough)
                    result |= CraftEquipmentLack.Material;

                // Compared against the discounted Cost, not OriginalCost.
                long currentCoin = _currentRepository.GetCurrentIncrement((ParameterCode)ResourceType.Coin);

                if (currentCoin < this.Cost)
                    result |= CraftEquipmentLack.Coin;

                // Capacity is checked only for recipes that create new equipment.
                if (this.Recipe.IsCreation && _equipmentRepository.IsCapacityLack)
                    result |= CraftEquipmentLack.Capacity;

                if(this.Recipe.IsUpgrade && this.RequiredEquipment != null)
                {
                    // For upgrades, the target master's slot count must hold every filled slot of
                    // the source. Three filled slots going into a master with 2 slots sets
                    // EnhancerSlot.
                    if(this.CraftedEquipment.EquipmentMaster.EnhancerSlot < this.RequiredEquipment.EnhancerSlots.Count(x=>!x.IsEmpty))
                        result |= CraftEquipmentLack.EnhancerSlot;
                }
                return result;
            }
        }

        public int RequiredSeconds
        {
            // Uses the same scheme as Cost: base seconds divided by the speed gain ratio. For
            // example, 3600 seconds with ratio 1.5 gives 2400.
            get { return (int)Math.Round(this.Recipe.RequiredSeconds / _cityAbility.CraftSpeedBoostedGain.GainToRatio()); }
        }

        public int OriginalRequiredSeconds
        {
            get { return this.Recipe.RequiredSeconds; }
        }

        public long InstantlyPrice
        {
            // Priced on the boosted duration, so speed gains also lower the instant price.
            get { return _repository.JobRepository.GetInstantlyPrice(this.RequiredSeconds, this.RelatedJobType); }
        }

        public bool CanCraft
        {
            // Only flags inside the CannotCraft mask block crafting; any lack outside that mask
            // leaves this true.
            get { return (LackTypes & CraftEquipmentLack.CannotCraft) == 0; }
        }

        public bool CanCraftInstantly
        {
            // Requires both CanCraft and a ChargeCoin point value of at least InstantlyPrice,
            // which recomputes LackTypes and the price on each read.
            get { return CanCraft && _currentRepository.GetPointItem(ParameterCode.ChargeCoin).Value >= InstantlyPrice; }
        }

        private JobType RelatedJobType { get { return this.Recipe.RelatedJobType; } }

        public EquipmentRecipeType RecipeType { get { return this.Recipe.RecipeType; } }

        /// <summary>
        /// Builds the preview. If the source slot count equals the master's slot count, each slot
        /// is copied one to one. Otherwise filled slots are packed to the front and padded with
        /// empty slots up to the larger of the filled count and the master count, and positions
        /// past the source's count are marked IsDummy. Example: a source with 2 slots, 1 of them
        /// filled, and a master with 4 slots gives slot 0 with the filled id, slots 1 to 3 empty,
        /// and slots 2 and 3 marked dummy.
        /// </summary>
        private static Equipment CreateDummyEquipment(int masterId, int grade, Equipment requiredEquipment, SyncRepository repository)
        {
            EquipmentMaster equipmentMaster = repository.Masters.GetEquipment(masterId);
            System.Collections.Generic.IEnumerable<EnhancerSlot> newSlots = null;
            EquipmentInstanceAbility newInstanceAbility = null;

            if (requiredEquipment != null)
            {
                var requiredSlotCount = requiredEquipment.EnhancerSlots.Count();

                if (requiredSlotCount == equipmentMaster.EnhancerSlot)
                {
                    newSlots = requiredEquipment.EnhancerSlots.Select(x => new EnhancerSlot(x)).ToArray();
                }
                else
                {
                    var availableSlots = requiredEquipment.EnhancerSlots.Where(x => !x.IsEmpty).ToArray();
                    var newSlotCount = Math.Max(availableSlots.Length, equipmentMaster.EnhancerSlot);

                    // Unlike the copy branch, this sequence is not turned into an array, so new
                    // EnhancerSlot objects are created each time it is enumerated.
                    newSlots = Enumerable.Range(0, newSlotCount)
                        .Select((x, i) =>
                        {
                            var b = i >= requiredSlotCount;
                            return i < availableSlots.Length ? new EnhancerSlot(availableSlots[i].Id) { IsDummy = b } : new EnhancerSlot() { IsDummy = b };
                        });
                }

                // The instance ability is copied through its copy constructor only when the source
                // has one; otherwise the preview carries null.
                if (requiredEquipment.InstanceAbility != null)
                    newInstanceAbility = new EquipmentInstanceAbility(requiredEquipment.InstanceAbility);
            }
            else
            {
                // Without source equipment, the preview gets as many fresh slots as the master
                // defines, none marked dummy.
                newSlots = Enumerable.Range(0, equipmentMaster.EnhancerSlot)
                    .Select(x => new EnhancerSlot() );
            }


            var result =new Equipment(-1, masterId, grade, newSlots, newInstanceAbility);
            // Both repositories are attached so the preview can look up its master and inventory
            // data.
            result.With(repository.Masters);
            result.With(repository);

            return result;
        }
    }

    public static class CraftEquipmentLackExtensions
    {
        /// <summary>
        /// True only when every bit of target is set in self, so an empty target always yields
        /// true.
        /// </summary>
        internal static bool HasFlag(this CraftEquipmentLack self, CraftEquipmentLack target)
        {
            return (self & target) == target;
        }

        public static bool LacksCoin(this CraftEquipmentInfo self)
        {
            // Each of these helpers recomputes LackTypes, so checking several shortfalls rebuilds
            // the flags each time.
            return HasFlag(self.LackTypes, CraftEquipmentLack.Coin);
        }

        public static bool LacksMaterial(this CraftEquipmentInfo self)
        {
            return HasFlag(self.LackTypes, CraftEquipmentLack.Material);
        }

        public static bool LacksCapacity(this CraftEquipmentInfo self)
        {
            return HasFlag(self.LackTypes, CraftEquipmentLack.Capacity);
        }

        public static bool LacksEnhancerSlot(this CraftEquipmentInfo self)
        {
            return HasFlag(self.LackTypes, CraftEquipmentLack.EnhancerSlot);
        }
    }
}
