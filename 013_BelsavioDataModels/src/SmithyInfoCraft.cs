/*
 * Holds the result of one smithy craft: the crafted equipment, an optional enhancer, reward plans,
 * whether it was a great success and an optional instance ability drama id. It is registered as
 * child kind 1 of SmithyInfo with six indexed fields, and the first two, AcquiredDate and
 * Equipment, are inherited. The SetRepository methods pass the injected repositories down to the
 * equipment, the enhancer and the rewards. The drama helpers and ResultStatus derive display data
 * from the stored fields and the masters.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public class SmithyInfoCraft :
        SmithyInfo,
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>
    {
        static SmithyInfoCraft() {
            var self = typeof(SmithyInfoCraft);
            int? discriminator = 1;
            // Discriminator 1 ties this kind to SmithyInfoType.Craft, which the Discriminator
            // override returns.
            TypeRepository.Register(self, new MergedChildTypeInfo(
                typeof(SmithyInfoCraft),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(
                        typeof(DateTimeOffset?),
                        "acquired_date",
                        0,
                        false),
                    new RecordFieldInfo(
                        typeof(Equipment),
                        "equipment",
                        1,
                        false),
                    new RecordFieldInfo(
                        typeof(Enhancer),
                        "enhancer",
                        2,
                        false),
                    new RecordFieldInfo(
                        typeof(RewardPlan[]),
                        "rewards",
                        3,
                        false),
                    new RecordFieldInfo(
                        typeof(bool?),
                        "is_great_success",
                        4,
                        true),
                    new RecordFieldInfo(
                        typeof(int?),
                        "instance_ability_drama_master_id",
                        5,
                        true)},
                426811257, () => new SmithyInfoCraft(), discriminator, null));
        }

        /// <summary>
        /// Null unless IsGreatSuccess is true, and a null flag counts as false. Otherwise it picks
        /// from the smithy building master's great success dramas using a fresh Random, so repeated
        /// calls can return different masters.
        /// </summary>
        public DramaMaster GetGreatSuccessDramaMaster() {
            if (!(IsGreatSuccess ?? false)) return null;
            var sbm = this._masters.GetSmithyBuildingMaster();
            return ProbabilityTable.Choose(sbm.GreatSuccessDramaMasters, new Random());
        }

        /// <summary>
        /// Null when there is no enhancer.
        /// </summary>
        public DramaMaster GetEnhancerDramaMaster() => Enhancer?.EnhancerMaster.DramaMaster;

        /// <summary>
        /// Each condition adds its own flag; a great success that also carried an enhancer reports
        /// GreatSuccess | Enhancer.
        /// </summary>
        public CraftedEquipmentSpecialResult ResultStatus {
            get {
                var ret = CraftedEquipmentSpecialResult.None;
                if (IsGreatSuccess ?? false) ret |= CraftedEquipmentSpecialResult.GreatSuccess;
                if (Enhancer != null) ret |= CraftedEquipmentSpecialResult.Enhancer;
                if (InstanceAbilityDramaMasterId != null) ret |= CraftedEquipmentSpecialResult.InstanceAbility;
                return ret;
            }
        }
        
        public override SmithyInfoType Discriminator => SmithyInfoType.Craft;

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.AcquiredDate;
                case 1:
                    return this.Equipment;
                case 2:
                    return this.Enhancer;
                case 3:
                    return this.Rewards;
                case 4:
                    return this.IsGreatSuccess;
                case 5:
                    return this.InstanceAbilityDramaMasterId;
            }
            return null;
        }
        
        /// <summary>
        /// Only the two nullable scalar fields at indices 4 and 5 are numeric; all other indices
        /// yield a default Number.
        /// </summary>
        Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 4:
                    return this.IsGreatSuccess;
                case 5:
                    return this.InstanceAbilityDramaMasterId;
            }
            return new Serialization.Number();
        }
        
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0:
                    // Each cast must match the registered field type; a value of another type
                    // throws InvalidCastException.
                    this.AcquiredDate = ((DateTimeOffset?)(value));
                    break;
                case 1:
                    this.Equipment = ((Equipment)(value));
                    break;
                case 2:
                    this.Enhancer = ((Enhancer)(value));
                    break;
                case 3:
                    this.Rewards = ((RewardPlan[])(value));
                    break;
                case 4:
                    this.IsGreatSuccess = ((bool?)(value));
                    break;
                case 5:
                    this.InstanceAbilityDramaMasterId = ((int?)(value));
                    break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
            switch (index) {
                case 4:
                    this.IsGreatSuccess = ((bool?)(value));
                    break;
                case 5:
                    this.InstanceAbilityDramaMasterId = ((int?)(value));
                    break;
            }
        }

        #region Independent
        
        /// <summary>
        /// Equipment and Enhancer must already be assigned to receive the repository; Rewards is
        /// not given the sync repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            if (Equipment != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Equipment, repository);
            if (Enhancer != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Enhancer, repository);
        }
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (Equipment != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Equipment, repository);
            if (Enhancer != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Enhancer, repository);
            // The rewards array is handed to the same extension as a whole.
            if (Rewards != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Rewards, repository);
        }

        #endregion

        /// <summary>
        /// Null when the craft produced no enhancer, which also leaves the Enhancer flag out of
        /// ResultStatus.
        /// </summary>
        public Enhancer Enhancer { get; set; }
        public RewardPlan[] Rewards { get; set; }
        public bool? IsGreatSuccess { get; set; }
        /// <summary>
        /// A non-null value marks an instance ability result and is what InstanceAbilityDramaMaster
        /// resolves.
        /// </summary>
        public int? InstanceAbilityDramaMasterId { get; set; }

        public SmithyInfoCraft() {
        }
        
        /// <summary>
        /// Only sets fields; repositories must still be injected afterwards for the children to
        /// receive them.
        /// </summary>
        public SmithyInfoCraft(DateTimeOffset? acquiredDate, Equipment equipment, Enhancer enhancer, RewardPlan[] rewards, bool? isGreatSuccess, int? instanceAbilityDramaMasterId) {
            AcquiredDate = acquiredDate;
            Equipment = equipment;
            Enhancer = enhancer;
            Rewards = rewards;
            IsGreatSuccess = isGreatSuccess;
            InstanceAbilityDramaMasterId = instanceAbilityDramaMasterId;
        }

        /// <summary>
        /// Looks the drama up on each read, passing the id as it is, even when it is null.
        /// </summary>
        public DramaMaster InstanceAbilityDramaMaster => this.MasterRepository.GetDrama(this.InstanceAbilityDramaMasterId);
    }
}
