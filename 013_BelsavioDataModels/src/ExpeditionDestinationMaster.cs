/*
 * Defines the abstract base for expedition destination master records. Its concrete kind
 * (Permanent, LimitedPeriod or Periodic) is chosen by New from a discriminator. The static
 * constructor registers the seventeen shared fields with TypeRepository as a merged base type that
 * lists the three subtypes, and the index accessors read and write those fields by the same
 * indices. GetRequirements turns the required condition, consumables, materials and resources into
 * Requirement objects that checks such as HasRequirementExtensions can evaluate. SetRepository
 * stores the master repository used for gift lookups and passes it down to the nested objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract class ExpeditionDestinationMaster : IHasRequirement, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        
        /// <summary>
        /// Virtual so that subclasses can report their own kind; the base returns the enum's
        /// default value.
        /// </summary>
        public virtual ExpeditionDestinationMasterType Discriminator
        {
            get { return default(ExpeditionDestinationMasterType); }
        }
        
        // Definition of each requirement for a destination.
        // This information doesn't know the member's holded inventory.
        public IEnumerable<Requirement> GetRequirements()
        {
            // This is an iterator, so requirements are produced lazily in a fixed order: the
            // research condition first, then consumables, materials and resources. Each
            // enumeration reads the properties as they are at that moment.
            if (RequiredCondition != null)
            {
                yield return new RequirementResearchForExpedition(RequiredCondition);
            }
            foreach (var item in RequiredConsumables.EmptyIfNull())
            {
                yield return new RequirementConsumable(item);
            }
            foreach (var item in RequiredMaterials.EmptyIfNull())
            {
                yield return new RequirementMaterial(item);
            }
            foreach (var item in RequiredResources.EmptyIfNull())
            {
                yield return new RequirementResource(item);
            }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int IconImageId { get; set; }
        public int FrameImageId { get; set; }
        public int ExpeditionDestinationType { get; set; }
        public int DisplayGrade { get; set; }
        /// <summary>
        /// Unlike the other properties this one is internal, so it is reachable only within the
        /// assembly, though it is still registered and indexed as required_seconds.
        /// </summary>
        internal long RequiredSeconds { get; set; }
        public int LotteryCount { get; set; }
        public int[] AllianceGiftMasterIds { get; set; }
        public ExpeditionAbility[] Abilities { get; set; }
        public ConditionAbilityNode RequiredCondition { get; set; }
        public RewardPlanConsumable[] RequiredConsumables { get; set; }
        public RewardPlanMaterial[] RequiredMaterials { get; set; }
        public ParameterIndexedValue[] RequiredResources { get; set; }
        public ExpeditionCompanionInfo CompanionInfo { get; set; }
        public bool IsHidden { get; set; }

        public ExpeditionDestinationMaster()
        {
        }

        public ExpeditionDestinationMaster(int id, string name, string description, int iconImageId, int frameImageId, int expeditionDestinationType, int displayGrade, long requiredSeconds, int lotteryCount, int[] allianceGiftMasterIds, ExpeditionAbility[] abilities, ConditionAbilityNode requiredCondition, RewardPlanConsumable[] requiredConsumables, RewardPlanMaterial[] requiredMaterials, ParameterIndexedValue[] requiredResources, ExpeditionCompanionInfo companionInfo, bool isHidden)
        {
            Id = id;
            Name = name;
            Description = description;
            IconImageId = iconImageId;
            FrameImageId = frameImageId;
            ExpeditionDestinationType = expeditionDestinationType;
            DisplayGrade = displayGrade;
            RequiredSeconds = requiredSeconds;
            LotteryCount = lotteryCount;
            AllianceGiftMasterIds = allianceGiftMasterIds;
            Abilities = abilities;
            RequiredCondition = requiredCondition;
            RequiredConsumables = requiredConsumables;
            RequiredMaterials = requiredMaterials;
            RequiredResources = requiredResources;
            CompanionInfo = companionInfo;
            IsHidden = isHidden;
        }

        /// <summary>
        /// Any discriminator other than LimitedPeriod or Periodic, including the enum default,
        /// yields a Permanent instance.
        /// </summary>
        public static ExpeditionDestinationMaster New(ExpeditionDestinationMasterType disc)
        {
            switch (disc)
            {
                case ExpeditionDestinationMasterType.LimitedPeriod:
                    return new ExpeditionDestinationMasterLimitedPeriod();
                case ExpeditionDestinationMasterType.Periodic:
                    return new ExpeditionDestinationMasterPeriodic();
                default:
                    return new ExpeditionDestinationMasterPermanent();
            }
        }

        static ExpeditionDestinationMaster()
        {
            // The registration below lists these concrete subtypes alongside the shared base
            // fields.
            var subTypes = new Type[]
            {
                typeof(ExpeditionDestinationMasterPermanent),
                typeof(ExpeditionDestinationMasterLimitedPeriod),
                typeof(ExpeditionDestinationMasterPeriodic),
            };
            // The indices 0 to 16 must stay aligned with every switch below. The fields flagged
            // true in the fourth argument (0, 3 to 8, and 16) are exactly the ones the Number
            // accessors handle.
            TypeRepository.Register(typeof(ExpeditionDestinationMaster), new MergedBaseTypeInfo(typeof(ExpeditionDestinationMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(string), "description", 2, false),
                new RecordFieldInfo(typeof(int), "icon_image_id", 3, true),
                new RecordFieldInfo(typeof(int), "frame_image_id", 4, true),
                new RecordFieldInfo(typeof(int), "expedition_destination_type", 5, true),
                new RecordFieldInfo(typeof(int), "display_grade", 6, true),
                new RecordFieldInfo(typeof(long), "required_seconds", 7, true),
                new RecordFieldInfo(typeof(int), "lottery_count", 8, true),
                new RecordFieldInfo(typeof(int[]), "alliance_gift_master_ids", 9, false),
                new RecordFieldInfo(typeof(ExpeditionAbility[]), "abilities", 10, false),
                new RecordFieldInfo(typeof(ConditionAbilityNode), "required_condition", 11, false),
                new RecordFieldInfo(typeof(RewardPlanConsumable[]), "required_consumables", 12, false),
                new RecordFieldInfo(typeof(RewardPlanMaterial[]), "required_materials", 13, false),
                new RecordFieldInfo(typeof(ParameterIndexedValue[]), "required_resources", 14, false),
                new RecordFieldInfo(typeof(ExpeditionCompanionInfo), "companion_info", 15, false),
                new RecordFieldInfo(typeof(bool), "is_hidden", 16, true),
            }, -487188921, subTypes, (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Description;
                case 3: return IconImageId;
                case 4: return FrameImageId;
                case 5: return ExpeditionDestinationType;
                case 6: return DisplayGrade;
                case 7: return RequiredSeconds;
                case 8: return LotteryCount;
                case 9: return AllianceGiftMasterIds;
                case 10: return Abilities;
                case 11: return RequiredCondition;
                case 12: return RequiredConsumables;
                case 13: return RequiredMaterials;
                case 14: return RequiredResources;
                case 15: return CompanionInfo;
                case 16: return IsHidden;
                // Unknown indices return null rather than throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 3: return (Number)IconImageId;
                case 4: return (Number)FrameImageId;
                case 5: return (Number)ExpeditionDestinationType;
                case 6: return (Number)DisplayGrade;
                case 7: return (Number)RequiredSeconds;
                case 8: return (Number)LotteryCount;
                case 16: return (Number)IsHidden;
                // Strings, arrays and nested objects have no numeric form, so their indices yield
                // the default Number.
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: IconImageId = (int)value; break;
                case 4: FrameImageId = (int)value; break;
                case 5: ExpeditionDestinationType = (int)value; break;
                case 6: DisplayGrade = (int)value; break;
                // Unboxing requires a boxed long here; a boxed int would fail this cast even
                // though the value fits.
                case 7: RequiredSeconds = (long)value; break;
                case 8: LotteryCount = (int)value; break;
                case 9: AllianceGiftMasterIds = (int[])value; break;
                case 10: Abilities = (ExpeditionAbility[])value; break;
                case 11: RequiredCondition = (ConditionAbilityNode)value; break;
                case 12: RequiredConsumables = (RewardPlanConsumable[])value; break;
                case 13: RequiredMaterials = (RewardPlanMaterial[])value; break;
                case 14: RequiredResources = (ParameterIndexedValue[])value; break;
                case 15: CompanionInfo = (ExpeditionCompanionInfo)value; break;
                // Indices outside 0 to 16 are ignored.
                case 16: IsHidden = (bool)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 3: IconImageId = (int)value; break;
                case 4: FrameImageId = (int)value; break;
                case 5: ExpeditionDestinationType = (int)value; break;
                case 6: DisplayGrade = (int)value; break;
                case 7: RequiredSeconds = (long)value; break;
                case 8: LotteryCount = (int)value; break;
                // Indices without a numeric form are ignored.
                case 16: IsHidden = (bool)value; break;
            }
        }

        /// <summary>
        /// An explicit implementation that presents the integer Id as an Identity through
        /// ToIdentity, so the interface view and the plain Id always refer to the same value.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get { return Id.ToIdentity(); }
        }
        
        protected MasterRepository MasterRepository
        {
            get { return _masters; }
        }
        
        /// <summary>
        /// Each nested object that is present receives the same repository. Because this does not
        /// happen on assignment, it must be called after those properties are set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Abilities != null) Abilities.SetRepository(repository);
            // The condition is cast to object so the call binds to the SetRepository overload that
            // takes an object.
            if (RequiredCondition != null) ((object)RequiredCondition).SetRepository(repository);
            if (RequiredConsumables != null) RequiredConsumables.SetRepository(repository);
            if (RequiredMaterials != null) RequiredMaterials.SetRepository(repository);
        }
        
        public IEnumerable<AllianceGiftMaster> AllianceGiftMaster
        {
            // Each id is looked up through MasterRepository lazily, on every enumeration, so
            // SetRepository must have run before this sequence is iterated.
            get { return AllianceGiftMasterIds.EmptyIfNull().Select(x => this.MasterRepository.GetAllianceGift(x)); }
        }
    }
}
