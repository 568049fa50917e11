/*
 * Defines the expedition master records and the metadata a reader uses to build and fill them by
 * field index. Area groups hold arrays of areas, and areas hold arrays of nodes. Two destination
 * subclasses add fields to a shared base: one adds a list of periods, the other a start date and
 * two second counts. Each class registers a field table in its static constructor, and its
 * accessor methods read and write fields by the index in that table: Get and Set take any field,
 * while GetNumber and SetNumber take only the numeric ones. SetRepository then stores the master
 * repository and passes it to nested records that are not null.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public partial class ExpeditionAreaGroupMaster
    {
        /// <summary>
        /// Holds the repository given to SetRepository and stays null until that call; the private
        /// MasterRepository property reads it.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageId { get; set; }
        /// <summary>
        /// Nested area records, registered at index 3 as a non-numeric field; the array may be
        /// null, and SetRepository skips it then.
        /// </summary>
        public ExpeditionAreaMaster[] Areas { get; set; }

        /// <summary>
        /// The registered factory calls this constructor, so every field keeps its default until
        /// Set or SetNumber fills it by index.
        /// </summary>
        public ExpeditionAreaGroupMaster() { }

        /// <summary>
        /// Builds a filled record in one step, with arguments in the order of the registered
        /// indices 0 to 3; the areas array is stored by reference, so the caller and the record
        /// share it.
        /// </summary>
        public ExpeditionAreaGroupMaster(int id, string name, int imageId, ExpeditionAreaMaster[] areas)
        {
            Id = id;
            Name = name;
            ImageId = imageId;
            Areas = areas;
        }
    }
    public partial class ExpeditionAreaMaster
    {
        /// <summary>
        /// Holds the repository given to SetRepository and stays null until then; the same instance
        /// is passed on to Nodes.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }
        public int BackgroundImageId { get; set; }
        /// <summary>
        /// Nested node records at index 2, the only non-numeric field of this type; null is
        /// allowed.
        /// </summary>
        public ExpeditionNodeMaster[] Nodes { get; set; }

        /// <summary>
        /// Used by the factory lambda in the registration below; fields are filled afterwards by
        /// index.
        /// </summary>
        public ExpeditionAreaMaster() { }

        /// <summary>
        /// Sets the three fields in registered index order; the nodes array is shared with the
        /// caller, not copied.
        /// </summary>
        public ExpeditionAreaMaster(int id, int backgroundImageId, ExpeditionNodeMaster[] nodes)
        {
            Id = id;
            BackgroundImageId = backgroundImageId;
            Nodes = nodes;
        }
    }
    public partial class ExpeditionCompanionInfo
    {
        /// <summary>
        /// Min and Max sit at indices 0 and 1, and both are numeric, so every accessor below
        /// handles them.
        /// </summary>
        public int Min { get; set; }
        public int Max { get; set; }

        /// <summary>
        /// The registered factory calls this constructor; Min and Max start at zero until they are
        /// filled.
        /// </summary>
        public ExpeditionCompanionInfo() { }

        public ExpeditionCompanionInfo(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }
    public partial class ExpeditionDestinationMasterLimitedPeriod : ExpeditionDestinationMaster
    {

        /// <summary>
        /// Always returns LimitedPeriod, which lets code holding a base-type reference tell this
        /// subclass apart.
        /// </summary>
        public override ExpeditionDestinationMasterType Discriminator
            => ExpeditionDestinationMasterType.LimitedPeriod;
        /// <summary>
        /// Registered at index 17 as a non-numeric field, so it moves only through Get and Set.
        /// </summary>
        public Period[] Periods { get; set; }

        /// <summary>
        /// Called by the registered factory; base and period fields stay at their defaults until
        /// filled by index.
        /// </summary>
        public ExpeditionDestinationMasterLimitedPeriod() { }

        /// <summary>
        /// Assigns the base fields in their registered order 0 to 16 and then Periods at 17; arrays
        /// and objects are stored by reference and nothing is validated.
        /// </summary>
        public ExpeditionDestinationMasterLimitedPeriod(int id, string name, string description, int iconImageId, int frameImageId, int expeditionDestinationType, int displayGrade, long requiredSeconds, int lotteryCount, int[] allianceGiftMasterIds, ExpeditionAbility[] abilities, ConditionAbilityNode requiredCondition, RewardPlanConsumable[] requiredConsumables, RewardPlanMaterial[] requiredMaterials, ParameterIndexedValue[] requiredResources, ExpeditionCompanionInfo companionInfo, bool isHidden, Period[] periods)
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
            Periods = periods;
        }
    }
    public partial class ExpeditionDestinationMasterPeriodic : ExpeditionDestinationMaster
    {

        /// <summary>
        /// Always returns Periodic, setting this subclass apart from the limited-period one for
        /// code that holds the base type.
        /// </summary>
        public override ExpeditionDestinationMasterType Discriminator
            => ExpeditionDestinationMasterType.Periodic;
        /// <summary>
        /// A DateTimeOffset has no numeric form here, so index 17 travels only through Get and Set.
        /// </summary>
        public DateTimeOffset InitialStartDate { get; set; }
        /// <summary>
        /// Stored at index 18 as a numeric field, in seconds as the name and int type say.
        /// </summary>
        public int TimeSpanSeconds { get; set; }
        /// <summary>
        /// Stored at index 19 as a numeric field, next to TimeSpanSeconds.
        /// </summary>
        public int IntervalTimeSpanSeconds { get; set; }

        /// <summary>
        /// Used by the registered factory; the schedule fields start at default(DateTimeOffset) and
        /// zero.
        /// </summary>
        public ExpeditionDestinationMasterPeriodic() { }

        /// <summary>
        /// Assigns the base fields at 0 to 16, then the start date and the two second counts at 17
        /// to 19, all without checks.
        /// </summary>
        public ExpeditionDestinationMasterPeriodic(int id, string name, string description, int iconImageId, int frameImageId, int expeditionDestinationType, int displayGrade, long requiredSeconds, int lotteryCount, int[] allianceGiftMasterIds, ExpeditionAbility[] abilities, ConditionAbilityNode requiredCondition, RewardPlanConsumable[] requiredConsumables, RewardPlanMaterial[] requiredMaterials, ParameterIndexedValue[] requiredResources, ExpeditionCompanionInfo companionInfo, bool isHidden, DateTimeOffset initialStartDate, int timeSpanSeconds, int intervalTimeSpanSeconds)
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
            InitialStartDate = initialStartDate;
            TimeSpanSeconds = timeSpanSeconds;
            IntervalTimeSpanSeconds = intervalTimeSpanSeconds;
        }
    }
}

namespace Belsavio.DataModels
{
    public partial class ExpeditionAreaGroupMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Runs once, before the type is first used, and registers its field table with
        /// TypeRepository. Each entry gives the field type, the serialized name, the index that the
        /// accessor switches use, and a flag. The flag is true for exactly the fields that
        /// GetNumber and SetNumber handle, here indices 0 and 2. The factory lambda makes empty
        /// instances. If an index here is changed without changing the switches below, values go to
        /// the wrong field.
        /// </summary>
        static ExpeditionAreaGroupMaster()
        {

            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ExpeditionAreaGroupMaster), new ComplexTypeInfo(typeof(global::Belsavio.DataModels.ExpeditionAreaGroupMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0, true),
                new RecordFieldInfo(typeof(string),"name",1, false),
                new RecordFieldInfo(typeof(int),"image_id",2, true),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ExpeditionAreaMaster[]),"areas",3, false),

            }, 2121858574, () => new global::Belsavio.DataModels.ExpeditionAreaGroupMaster(), null));
        }
        /// <summary>
        /// Returns the field at a registered index and boxes Id and ImageId. An index outside 0 to
        /// 3 gives null, and a caller cannot tell that apart from a null Name or Areas.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return ImageId;
                case 3: return Areas;
            }
            return null;
        }

        /// <summary>
        /// Serves only the numeric indices 0 and 2 without boxing, through the implicit conversion
        /// from int to Number. Index 1, index 3 and any unknown index all return default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 2:
                    return ImageId;
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        /// <summary>
        /// Each case is a strict unboxing or reference cast. Set(2, 7) stores 7 in ImageId, but
        /// Set(2, 7L) throws because a boxed long is not a boxed int, and a null value throws for
        /// index 0 or 2. Name and Areas accept null. Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: ImageId = (int)value; break;
                case 3: Areas = (global::Belsavio.DataModels.ExpeditionAreaMaster[])value; break;
            }
        }

        /// <summary>
        /// Converts the Number to int for the two numeric fields. Other indices, including the
        /// string and array fields, are ignored, so they can only be set through Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 2: ImageId = value; break;
            }
        }
        /// <summary>
        /// Exposes the int Id as an Identity through the ToIdentity conversion, for code that works
        /// with IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        /// <summary>
        /// Gives other members of this partial class private read access to the stored repository;
        /// it is null until SetRepository runs.
        /// </summary>
        private MasterRepository MasterRepository => _masters;


        /// <summary>
        /// Stores the repository first and then hands it to the Areas array, skipping a null array.
        /// An Areas array assigned after this call does not receive the repository unless
        /// SetRepository is called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Areas != null) Areas.SetRepository(repository);
        }
    }
}
namespace Belsavio.DataModels
{

    public partial class ExpeditionAreaMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Registers the three fields of an area. id and background_image_id carry the true flag,
        /// matching the GetNumber and SetNumber cases 0 and 1, while nodes is non-numeric.
        /// </summary>
        static ExpeditionAreaMaster()
        {

            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ExpeditionAreaMaster), new ComplexTypeInfo(typeof(global::Belsavio.DataModels.ExpeditionAreaMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0, true),
                new RecordFieldInfo(typeof(int),"background_image_id",1, true),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ExpeditionNodeMaster[]),"nodes",2, false),

            }, -2060884749, () => new global::Belsavio.DataModels.ExpeditionAreaMaster(), null));
        }
        /// <summary>
        /// Index 2 returns the Nodes array itself, not a copy, so changes through it affect this
        /// record. Unknown indices give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return BackgroundImageId;
                case 2: return Nodes;
            }
            return null;
        }

        /// <summary>
        /// Returns Id or BackgroundImageId as a Number without boxing; Nodes and any unknown index
        /// give default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return BackgroundImageId;
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        /// <summary>
        /// Indices 0 and 1 need a boxed int, and null or another boxed type throws. Nodes takes an
        /// ExpeditionNodeMaster array or null, and other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: BackgroundImageId = (int)value; break;
                case 2: Nodes = (global::Belsavio.DataModels.ExpeditionNodeMaster[])value; break;
            }
        }

        /// <summary>
        /// Converts the Number to int for Id or BackgroundImageId; the array at index 2 cannot be
        /// set this way.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 1: BackgroundImageId = value; break;
            }
        }
        /// <summary>
        /// Turns the int Id into an Identity, as the area group does.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        /// <summary>
        /// Private read access to the repository for other members of this partial class; null
        /// before SetRepository.
        /// </summary>
        private MasterRepository MasterRepository => _masters;


        /// <summary>
        /// Stores the repository and then passes it to the Nodes array unless that array is null;
        /// nodes assigned later miss it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Nodes != null) Nodes.SetRepository(repository);
        }
    }
}
namespace Belsavio.DataModels
{

    public partial class ExpeditionCompanionInfo : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Registers two numeric fields, so every registered index is handled by all four
        /// accessors. This class takes no repository and exposes no identity.
        /// </summary>
        static ExpeditionCompanionInfo()
        {

            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ExpeditionCompanionInfo), new ComplexTypeInfo(typeof(global::Belsavio.DataModels.ExpeditionCompanionInfo), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"min",0, true),
                new RecordFieldInfo(typeof(int),"max",1, true),

            }, -1765062885, () => new global::Belsavio.DataModels.ExpeditionCompanionInfo(), null));
        }
        /// <summary>
        /// Boxes Min or Max; any index other than 0 or 1 gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Min;
                case 1: return Max;
            }
            return null;
        }

        /// <summary>
        /// Returns Min or Max as a Number without boxing; other indices give default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Min;
                case 1:
                    return Max;
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        /// <summary>
        /// Needs a boxed int for either index, and null or a boxed long throws; other indices are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Min = (int)value; break;
                case 1: Max = (int)value; break;
            }
        }

        /// <summary>
        /// Converts the Number to int for Min or Max and ignores other indices.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: Min = value; break;
                case 1: Max = value; break;
            }
        }
    }
}
namespace Belsavio.DataModels
{

    public partial class ExpeditionDestinationMasterLimitedPeriod : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Registers a MergedChildTypeInfo rather than ComplexTypeInfo. The table lists the base
        /// fields at 0 to 16 and periods at 17. The true flags mark the int fields, the long
        /// required_seconds and the bool is_hidden, which are exactly the cases in GetNumber and
        /// SetNumber.
        /// </summary>
        static ExpeditionDestinationMasterLimitedPeriod()
        {

            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ExpeditionDestinationMasterLimitedPeriod), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ExpeditionDestinationMasterLimitedPeriod), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0, true),
                new RecordFieldInfo(typeof(string),"name",1, false),
                new RecordFieldInfo(typeof(string),"description",2, false),
                new RecordFieldInfo(typeof(int),"icon_image_id",3, true),
                new RecordFieldInfo(typeof(int),"frame_image_id",4, true),
                new RecordFieldInfo(typeof(int),"expedition_destination_type",5, true),
                new RecordFieldInfo(typeof(int),"display_grade",6, true),
                new RecordFieldInfo(typeof(long),"required_seconds",7, true),
                new RecordFieldInfo(typeof(int),"lottery_count",8, true),
                new RecordFieldInfo(typeof(int[]),"alliance_gift_master_ids",9, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ExpeditionAbility[]),"abilities",10, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ConditionAbilityNode),"required_condition",11, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlanConsumable[]),"required_consumables",12, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlanMaterial[]),"required_materials",13, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ParameterIndexedValue[]),"required_resources",14, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ExpeditionCompanionInfo),"companion_info",15, false),
                new RecordFieldInfo(typeof(bool),"is_hidden",16, true),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.Period[]),"periods",17, false),

            }, 1542331135, () => new global::Belsavio.DataModels.ExpeditionDestinationMasterLimitedPeriod(), 2, null));
        }
        /// <summary>
        /// Index 7 boxes a long and index 16 boxes a bool, so a caller that unboxes must use those
        /// exact types. Any index past 17 gives null.
        /// </summary>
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
                case 17: return Periods;
            }
            return null;
        }

        /// <summary>
        /// Covers the eight numeric indices, including RequiredSeconds as a long and IsHidden as a
        /// bool through their conversions to Number. The strings, arrays, condition, companion
        /// info, periods and unknown indices all return default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IconImageId;
                case 4:
                    return FrameImageId;
                case 5:
                    return ExpeditionDestinationType;
                case 6:
                    return DisplayGrade;
                case 7:
                    return RequiredSeconds;
                case 8:
                    return LotteryCount;
                case 16:
                    return IsHidden;
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        /// <summary>
        /// Every case is a strict cast. Index 7 needs a boxed long, so Set(7, 60) with a boxed int
        /// throws, while Set(7, 60L) stores 60. Index 16 needs a boxed bool. Reference-typed fields
        /// such as Periods accept null, and unknown indices are ignored.
        /// </summary>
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
                case 7: RequiredSeconds = (long)value; break;
                case 8: LotteryCount = (int)value; break;
                case 9: AllianceGiftMasterIds = (int[])value; break;
                case 10: Abilities = (global::Belsavio.DataModels.ExpeditionAbility[])value; break;
                case 11: RequiredCondition = (global::Belsavio.DataModels.ConditionAbilityNode)value; break;
                case 12: RequiredConsumables = (global::Belsavio.DataModels.RewardPlanConsumable[])value; break;
                case 13: RequiredMaterials = (global::Belsavio.DataModels.RewardPlanMaterial[])value; break;
                case 14: RequiredResources = (global::Belsavio.DataModels.ParameterIndexedValue[])value; break;
                case 15: CompanionInfo = (global::Belsavio.DataModels.ExpeditionCompanionInfo)value; break;
                case 16: IsHidden = (bool)value; break;
                case 17: Periods = (global::Belsavio.DataModels.Period[])value; break;
            }
        }

        /// <summary>
        /// Converts the Number to each field's own type, int, long for RequiredSeconds or bool for
        /// IsHidden. Indices of non-numeric fields are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 3: IconImageId = value; break;
                case 4: FrameImageId = value; break;
                case 5: ExpeditionDestinationType = value; break;
                case 6: DisplayGrade = value; break;
                case 7: RequiredSeconds = value; break;
                case 8: LotteryCount = value; break;
                case 16: IsHidden = value; break;
            }
        }


        /// <summary>
        /// Stores the repository in _masters and then passes it to Abilities, RequiredCondition,
        /// RequiredConsumables and RequiredMaterials, skipping any that is null. Members assigned
        /// after this call keep whatever repository they had.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Abilities != null) Abilities.SetRepository(repository);
            if (RequiredCondition != null) RequiredCondition.SetRepository(repository);
            if (RequiredConsumables != null) RequiredConsumables.SetRepository(repository);
            if (RequiredMaterials != null) RequiredMaterials.SetRepository(repository);
        }
    }
}
namespace Belsavio.DataModels
{

    public partial class ExpeditionDestinationMasterPeriodic : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Registers the same base fields as the limited-period type. initial_start_date at 17 is
        /// non-numeric, and the two second counts at 18 and 19 are flagged numeric.
        /// </summary>
        static ExpeditionDestinationMasterPeriodic()
        {

            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ExpeditionDestinationMasterPeriodic), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ExpeditionDestinationMasterPeriodic), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0, true),
                new RecordFieldInfo(typeof(string),"name",1, false),
                new RecordFieldInfo(typeof(string),"description",2, false),
                new RecordFieldInfo(typeof(int),"icon_image_id",3, true),
                new RecordFieldInfo(typeof(int),"frame_image_id",4, true),
                new RecordFieldInfo(typeof(int),"expedition_destination_type",5, true),
                new RecordFieldInfo(typeof(int),"display_grade",6, true),
                new RecordFieldInfo(typeof(long),"required_seconds",7, true),
                new RecordFieldInfo(typeof(int),"lottery_count",8, true),
                new RecordFieldInfo(typeof(int[]),"alliance_gift_master_ids",9, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ExpeditionAbility[]),"abilities",10, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ConditionAbilityNode),"required_condition",11, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlanConsumable[]),"required_consumables",12, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlanMaterial[]),"required_materials",13, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ParameterIndexedValue[]),"required_resources",14, false),
                new RecordFieldInfo(typeof(global::Belsavio.DataModels.ExpeditionCompanionInfo),"companion_info",15, false),
                new RecordFieldInfo(typeof(bool),"is_hidden",16, true),
                new RecordFieldInfo(typeof(DateTimeOffset),"initial_start_date",17, false),
                new RecordFieldInfo(typeof(int),"time_span_seconds",18, true),
                new RecordFieldInfo(typeof(int),"interval_time_span_seconds",19, true),

            }, 919128081, () => new global::Belsavio.DataModels.ExpeditionDestinationMasterPeriodic(), 3, null));
        }
        /// <summary>
        /// Index 17 boxes a DateTimeOffset; valid indices run from 0 to 19, and anything else
        /// yields null.
        /// </summary>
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
                case 17: return InitialStartDate;
                case 18: return TimeSpanSeconds;
                case 19: return IntervalTimeSpanSeconds;
            }
            return null;
        }

        /// <summary>
        /// Index 17 has no case here because a DateTimeOffset has no Number form, so asking for it
        /// returns default Number rather than the date. The other numeric fields include the long
        /// at 7 and the bool at 16.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 3:
                    return IconImageId;
                case 4:
                    return FrameImageId;
                case 5:
                    return ExpeditionDestinationType;
                case 6:
                    return DisplayGrade;
                case 7:
                    return RequiredSeconds;
                case 8:
                    return LotteryCount;
                case 16:
                    return IsHidden;
                case 18:
                    return TimeSpanSeconds;
                case 19:
                    return IntervalTimeSpanSeconds;
            }
            return default(GeneratedCommon.Serialization.Number);
        }

        /// <summary>
        /// Index 17 needs a boxed DateTimeOffset, and a null value there throws on unboxing, unlike
        /// the reference-typed fields. Index 7 needs a boxed long, and every other numeric index
        /// needs its exact boxed type.
        /// </summary>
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
                case 7: RequiredSeconds = (long)value; break;
                case 8: LotteryCount = (int)value; break;
                case 9: AllianceGiftMasterIds = (int[])value; break;
                case 10: Abilities = (global::Belsavio.DataModels.ExpeditionAbility[])value; break;
                case 11: RequiredCondition = (global::Belsavio.DataModels.ConditionAbilityNode)value; break;
                case 12: RequiredConsumables = (global::Belsavio.DataModels.RewardPlanConsumable[])value; break;
                case 13: RequiredMaterials = (global::Belsavio.DataModels.RewardPlanMaterial[])value; break;
                case 14: RequiredResources = (global::Belsavio.DataModels.ParameterIndexedValue[])value; break;
                case 15: CompanionInfo = (global::Belsavio.DataModels.ExpeditionCompanionInfo)value; break;
                case 16: IsHidden = (bool)value; break;
                case 17: InitialStartDate = (DateTimeOffset)value; break;
                case 18: TimeSpanSeconds = (int)value; break;
                case 19: IntervalTimeSpanSeconds = (int)value; break;
            }
        }

        /// <summary>
        /// Converts the Number to int, long or bool by field, for the ten numeric indices. The date
        /// at 17 and the reference fields are ignored here.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 3: IconImageId = value; break;
                case 4: FrameImageId = value; break;
                case 5: ExpeditionDestinationType = value; break;
                case 6: DisplayGrade = value; break;
                case 7: RequiredSeconds = value; break;
                case 8: LotteryCount = value; break;
                case 16: IsHidden = value; break;
                case 18: TimeSpanSeconds = value; break;
                case 19: IntervalTimeSpanSeconds = value; break;
            }
        }


        /// <summary>
        /// Stores the repository and then passes it to the four nested members that can take one,
        /// skipping any that is null, in the same way as the limited-period type.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Abilities != null) Abilities.SetRepository(repository);
            if (RequiredCondition != null) RequiredCondition.SetRepository(repository);
            if (RequiredConsumables != null) RequiredConsumables.SetRepository(repository);
            if (RequiredMaterials != null) RequiredMaterials.SetRepository(repository);
        }
    }
}
