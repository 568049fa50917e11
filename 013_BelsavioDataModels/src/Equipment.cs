/*
 * Models one owned piece of equipment as a record. Its id, master id, grade, enhancer slots and
 * instance ability are read and written by field index through accessors registered in the static
 * constructor. A SyncRepository for the player's inventories and a MasterRepository for master
 * data are then injected. Name, prices, abilities, enhancer slots and status come from the master
 * entry for MasterId, the grade master for Grade, and the inventories (suites, enhancers, jobs).
 * Abilities are merged from three sources chosen by a flag mask. Most members dereference the
 * repositories, so both should be set before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using EnhancerHolder = WelneLio.Inventories.InventoryItemHolder<Belsavio.DataModels.Enhancer>;
// ReSharper disable ExceptionNotThrown

namespace Belsavio.DataModels
{
    public partial class Equipment : IAbilityRepository, IItemSufficiency<Equipment>
    {
        #region AbilityIndexedDictionaryを獲得するIAbilityRehository実装

        /// <summary>
        /// Aggregate of all abilities, built on the first read of Abilities and then kept; later
        /// changes to grade, enhancers or instance ability do not rebuild it.
        /// </summary>
        private IndexedDictionary _abilities;
        public IndexedDictionary Abilities
        {
            get
            {
                if (_abilities.IsNull) _abilities = GetAbilityDictionary();
                return _abilities;
            }
        }

        MasterRepository IAbilityRepository.MasterRepository => _masters;

        #endregion


        /// <summary>
        /// Looked up from the master on every access, so it follows the current Grade.
        /// </summary>
        public EquipmentGradeMaster CurrentGradeMaster => EquipmentMaster.GetGradeMaster(Grade);


        /// <summary>
        /// Lazy iterator that yields grade-master abilities first, then the instance ability, then
        /// the abilities of each attached enhancer; each source is included only if its flag is in
        /// aggregation. For example, Equipment | Enhancer skips the instance ability. Nothing is
        /// merged here.
        /// </summary>
        public IEnumerable<AbilityIndexedValue> GetAbilities(AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
        {
            var gradeMaster = CurrentGradeMaster;
            if ((aggregation & AbilityAggregationTarget.Equipment) != 0 && gradeMaster.Abilities != null)
            {
                foreach (var x in gradeMaster.Abilities)
                {
                    yield return x;
                }
            }

            if ((aggregation & AbilityAggregationTarget.InstanceAbility) != 0 && InstanceAbility is not null)
            {
                yield return InstanceAbility.Ability;
            }

            if ((aggregation & AbilityAggregationTarget.Enhancer) != 0)
            {
                // Holders with no Item stand for empty slots and are skipped.
                foreach (var y in Enhancers.Where(x => x.Item != null))
                {
                    foreach (var x in y.Item!.Abilities.Items)
                    {
                        yield return x;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new dictionary on each call, unlike the cached Abilities.
        /// </summary>
        public IndexedDictionary GetAbilityDictionary(AbilityAggregationTarget aggregation = AbilityAggregationTarget.All) 
            => new(GetAbilities(aggregation));

        public AbilityDisplay[] CreateAbilityDisplays(AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
            => CreateAbilityDisplays(this, aggregation);

        /// <summary>
        /// Builds the dictionary once, then makes one display per entry, passing the entry's index
        /// and the same dictionary.
        /// </summary>
        private static AbilityDisplay[] CreateAbilityDisplays(Equipment equipment, AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
        {
            var abilities = equipment.GetAbilityDictionary(aggregation);
            return abilities.Items.Select(x => equipment.CreateAbilityDisplay(x.Index, abilities)).ToArray();
        }

        /// <summary>
        /// Callers must check that InstanceAbility is set; with null this throws
        /// NullReferenceException.
        /// </summary>
        public AbilityDisplay CreateInstanceAbilityDisplay()
            => new(InstanceAbility!.Ability, MasterRepository);

        
        public string Name => EquipmentMaster.Info.Name;

        public int ImageId => EquipmentMaster.Info.ImageId;

        public int Rarity => EquipmentMaster.Rarity;

        public int RequiredLevel => EquipmentMaster.RequiredLevel;

        public BodyPart Part => EquipmentMaster.Part;
        /// <summary>
        /// 備考文です。
        /// </summary>
        public string Description => EquipmentMaster.Info.Description;

        /// <summary>
        /// 売却時の獲得資源単位及び獲得量を各レベル帯毎で表します。
        /// <br />
        /// 獲得量の値が0以下の場合は売却不可を表します。
        /// </summary>
        public IEnumerable<ParameterIndexedValue> SellingPrices => CurrentGradeMaster.SellingPrices.EmptyIfNull().Where(x => 0 < x.Value);

        public enum EquipmentStatus
        {
            /// <summary>
            /// 未選択
            /// </summary>
            None,
            /// <summary>
            /// 現在使用している
            /// </summary>
            Current,
            /// <summary>
            /// 現在使用していないが他の<see cref="WelneLio.Inventories.EquipmentSuite"/>に登録されている
            /// </summary>
            Other
        }

        /// <summary>
        /// Returns None when no inventories are injected or no hero is set.
        /// </summary>
        public EquipmentStatus GetStatus()
        {
            var valiant = _inventories?.Hero.Item;
            if (valiant == null) return EquipmentStatus.None;

            return GetStatus(valiant.Id);
        }

        /// <summary>
        /// Scans the suites that list this Id. It returns Current as soon as a selected suite holds
        /// it, Other if only unselected suites hold it, and None if no suite does. Example: held by
        /// an unselected suite and then a selected one gives Current.
        /// </summary>
        public EquipmentStatus GetStatus(int valiantId)
        {
            var result = EquipmentStatus.None;
            foreach (var equipmentSuite in EquipmentSuites.Where(x => x.Equipments?.Any(y => y.EquipmentId == Id) == true))
            {
                if (equipmentSuite.IsSelected) return EquipmentStatus.Current;
                result = EquipmentStatus.Other;
            }

            return result;
        }

        /// <summary>
        /// <see cref="Equipment"/>が登録されている<see cref="EquipmentSuite"/>の一覧を返します。
        /// </summary>
        public IEnumerable<EquipmentSuite> GetEquipmentSuites()
            => EquipmentSuites.Where(x => x.Equipments?.Any(y => y.EquipmentId == Id) == true);

        /// <summary>
        /// Empty when no SyncRepository is injected.
        /// </summary>
        private IEnumerable<EquipmentSuite> EquipmentSuites
            => _inventories?.EquipmentSuites.Items ?? Enumerable.Empty<EquipmentSuite>();


        /// <summary>
        /// Raw slots from the record; may be null when the constructor received null.
        /// </summary>
        internal EnhancerSlot[] EnhancerSlots { get; set; }
        /// <summary>
        /// Cache of the padded slot array, reused while the total slot count is unchanged.
        /// </summary>
        private EnhancerSlot[]? _availableEnhancerSlots;

        /// <summary>
        /// 利用可能な強化分スロット配列を返します。
        /// </summary>
        /// <remarks>
        /// 利用可能な強化分スロット数とは<see cref="Equipment" />が持つ強化分スロットと都市能力により解放されている強化スロットの合計数に相当します。
        /// それらの合計数を満たすために<see cref="EnhancerSlot.IsEmpty" />の値が<see langword="true" />の<see cref="EnhancerSlot" />を型の既定値で補完して返します。
        /// </remarks>
        public EnhancerSlot[] AvailableEnhancerSlots
        {
            get
            {
                // Total is the master's slot count plus the slots the city unlocks for this part
                // and grade. Example: 2 + 1 = 3; with 1 stored slot, 2 default EnhancerSlot values
                // are appended. More stored slots than the total makes Repeat throw
                // ArgumentOutOfRangeException. Changes to EnhancerSlots that keep the same total
                // still return the cached array.
                var enhancerSlotCount = EquipmentMaster.EnhancerSlot + _inventories.CityAbility.GetUnlockedEnhancerSlotCount(Part, Grade);
                if (_availableEnhancerSlots != null && _availableEnhancerSlots.Count() == enhancerSlotCount) return _availableEnhancerSlots;
                var emptyEnhancerSlot = Enumerable.Repeat(new EnhancerSlot(), enhancerSlotCount - EnhancerSlots.Count());
                _availableEnhancerSlots = EnhancerSlots.Concat(emptyEnhancerSlot).ToArray();
                return _availableEnhancerSlots;
            }
        }

        /// <summary>
        /// 装着している<see cref="Enhancer" />を返します。
        /// <see cref="Enhancer" />が装着していない場合は<see langword="null" />を返します。
        /// </summary>
        /// <param name="slotIndex"><see cref="Enhancer" />が装着されている<see cref="AvailableEnhancerSlots" />配列固有のインデックスを指定します。</param>
        /// <returns><see cref="Enhancer" />が装着されていない場合は<see langword="null" />が返されます。</returns>
        public Enhancer? GetEnhancer(int slotIndex)
        {
            // Rebuilds Enhancers and indexes into its order; an index past the end throws
            // IndexOutOfRangeException.
            var holders = Enhancers.ToArray();
            return holders[slotIndex].Item;
        }

        /// <summary>
        /// One id per available slot, null for empty ones.
        /// </summary>
        private IEnumerable<int?> GetEnhancerIds()
            => AvailableEnhancerSlots.Select(x => x.Id);

        /// <summary>
        /// 装着している<see cref="EnhancerHolder" />の列挙子を返します。
        /// <see cref="EnhancerHolder" />が装着されていない<see cref="AvailableEnhancerSlots" />配列のインデックスは<see langword="null" />を返します。
        /// <see cref="AvailableEnhancerSlots" />配列のインデックス固有ではないので注意してください。
        /// </summary>
        /// <returns>装着している<see cref="Enhancer" />の列挙子</returns>
        public IEnumerable<EnhancerHolder> Enhancers
        {
            get
            {
                // Empty sequence when no inventories are injected.
                var enhancerHolders = _inventories?.Enhancers.GetItemHolders(GetEnhancerIds().ToArray());
                return enhancerHolders ?? Enumerable.Empty<EnhancerHolder>();
            }
        }

        /// <summary>
        /// Rank 5 or higher counts as valuable.
        /// </summary>
        public bool IsValuable => 5 <= EquipmentMaster.Rank;

        /// <summary>
        /// Checks only the stored slots, not the padded ones; false when EnhancerSlots is null.
        /// </summary>
        public bool HasEnhancer => EnhancerSlots?.Any(x => x.Id.HasValue) == true;

        /// <summary>
        /// Needs at least one positive price. Equipment held only by unselected suites can still be
        /// sold.
        /// </summary>
        public bool CanSell => SellingPrices.Any() && GetStatus() != EquipmentStatus.Current;

        /// <summary>
        /// True if any recipe takes this master id at this exact grade; GetRequiredRecipes returns
        /// those same recipes.
        /// </summary>
        public bool CanUpgrade => _masters.EquipmentUpgradeRecipes.Any(x => x.RequiredEquipmentMasterId == MasterId && x.RequiredEquipmentGrade == Grade);


        /// <summary>
        /// An equal level is enough.
        /// </summary>
        public bool CanEquip(IValiant valiant) => RequiredLevel <= valiant.Level;

        public IEnumerable<EquipmentRecipeMaster> GetRequiredRecipes() => _masters.EquipmentUpgradeRecipes.Where(x => x.RequiredEquipmentMasterId == MasterId && x.RequiredEquipmentGrade == Grade);

        private INotifyItemChangedItem<Job>? _relatedJob;

        public INotifyItemChangedItem<Job> RelatedJob
        {
            get
            {
                // The holder over the jobs is cached and follows them, so a job started later shows
                // in it. The placeholder used while no repository is set is not cached.
                return _relatedJob ?? (_relatedJob = _inventories?.Jobs.GetItemHolder(x => x.Discriminator == JobType.UpgradeEquipment && ((JobUpgradeEquipment) x).EquipmentId == Id)) 
                                       ?? InventoryItemHolder.GetItemHolder<Job>(null!);
            }
        }

        /// <summary>
        /// True while a matching upgrade job exists in the inventories.
        /// </summary>
        public bool IsUpgrading => RelatedJob.Item != null;


        /// <summary>
        /// Both count every inventory equipment with the same master id and grade; this instance
        /// counts too if it is in that inventory.
        /// </summary>
        public bool IsEnough => _inventories.Equipments.Items.Any(x => MasterId == x.MasterId && Grade == x.Grade);
        public long Quantity => _inventories.Equipments.Items.Count(x => MasterId == x.MasterId && Grade == x.Grade);
        Equipment IItemSufficiency<Equipment>.Item => this;
    }

    public partial class Equipment : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region Generated Fields


        /// <summary>
        /// Nullable; some members guard against null, but AvailableEnhancerSlots, IsEnough and
        /// Quantity do not.
        /// </summary>
        protected SyncRepository? _inventories;

        /// <summary>
        /// Stays null until SetRepository injects it.
        /// </summary>
        protected MasterRepository _masters = null!;


        #endregion
        #region Generated Properties


        public int Id { get; set; }

        public int MasterId { get; set; }

        public int Grade { get; set; }

        public EquipmentInstanceAbility? InstanceAbility { get; set; }


        #endregion
        #region Generated Constructors


        public Equipment()
        {
        }

        public Equipment(int id, int masterId, int grade, EnhancerSlot[]? enhancerSlots, EquipmentInstanceAbility? instanceAbility)
        {
            Id = id;
            MasterId = masterId;
            Grade = grade;
            EnhancerSlots = enhancerSlots!;
            InstanceAbility = instanceAbility;
        }

        /// <summary>
        /// Registers the field schema. The indices 0–4 must match the switch cases in Get, Set,
        /// GetNumber and SetNumber; reordering one without the others swaps fields.
        /// </summary>
        static Equipment()
        {
            TypeRepository.Register(typeof(Equipment), new ComplexTypeInfo(typeof(Equipment), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
                new RecordFieldInfo(typeof(int), "grade", 2, true),
                new RecordFieldInfo(typeof(EnhancerSlot[]), "enhancer_slots", 3, false),
                new RecordFieldInfo(typeof(EquipmentInstanceAbility), "instance_ability", 4, false),
            }, 1183751932, () => new Equipment(), null));
        }
        #endregion
        #region Generated Accessors


        /// <summary>
        /// Unknown indices return null.
        /// </summary>
        object? IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return MasterId;
                case 2: return Grade;
                case 3: return EnhancerSlots;
                case 4: return InstanceAbility;
                default: return null;
            }
        }

        /// <summary>
        /// Only the three int fields have a numeric form; other indices return default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)MasterId;
                case 2: return (Number)Grade;
                default: return default;
            }
        }

        /// <summary>
        /// A value of the wrong type throws InvalidCastException; unknown indices are ignored.
        /// Setting EnhancerSlots here does not clear the padded-slot cache.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
                case 3: EnhancerSlots = (EnhancerSlot[])value; break;
                case 4: InstanceAbility = (EquipmentInstanceAbility)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => Id.ToIdentity();


        #endregion
        #region Generated Dependencies


        /// <summary>
        /// Passes the repository on to the slots present now; slots assigned later do not receive
        /// it unless this is called again.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (EnhancerSlots != null) EnhancerSlots.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Also passes the repository to the instance ability if one is set at this point.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (InstanceAbility != null) InstanceAbility.SetRepository(repository);
        }

        /// <summary>
        /// Looked up on each access, so it always reflects the current MasterId.
        /// </summary>
        public EquipmentMaster EquipmentMaster => MasterRepository.GetEquipment(MasterId);


        #endregion
    }
}
