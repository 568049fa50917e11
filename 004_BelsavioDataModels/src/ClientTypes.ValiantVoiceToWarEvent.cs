/*
 * Defines data model classes that are built by constructors, by copy constructors and, for
 * VipRankRewardMaster and the two WarEvent subclasses, by position through IRecordAccessor.Get and
 * Set, whose positions match the indexes in the field tables their static constructors register.
 * Each registration gives TypeRepository every field's type, snake_case name and index, together
 * with the private New factory, so other code can create an empty instance and then fill it field
 * by field. Constructors that take sequences pass every element through ClonerExtensions.DeepClone
 * into a fresh array, and copy constructors chain into those same paths. The SetRepository
 * implementations store a repository given after construction, and VipRankRewardMaster also passes
 * it on to its reward entries.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Holds voice entries grouped by game situation, plus the CvName and Introduction strings; the
    /// index in each property's trailing comment gives its position, 0 through 19.
    /// </summary>
    public class ValiantTemplateVoiceMaster : GeneratedCommon.Reflection.IRecordAccessor
    {
        public string CvName { get; set; } // index: 0, TypeName: System.String

        public ValiantHourlyVoice[] Hourly { get; set; } // index: 1, TypeName: Belsavio.DataModels.ValiantHourlyVoice

        public FriendshipVoiceLevelRangeMaster[] LeveledUp { get; set; } // index: 2, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] Captured { get; set; } // index: 3, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] Sealed { get; set; } // index: 4, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] Dead { get; set; } // index: 5, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] Built { get; set; } // index: 6, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] Researched { get; set; } // index: 7, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] Detail { get; set; } // index: 8, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] AcquiredReward { get; set; } // index: 9, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] RecommendedSkuItem { get; set; } // index: 10, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] DailyBonus { get; set; } // index: 11, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public AttackCityVoice[] AttackCity { get; set; } // index: 12, TypeName: Belsavio.DataModels.AttackCityVoice

        /// <summary>
        /// Uses the same element type as AttackCity, so one entry type serves both the attack and
        /// the defense lists.
        /// </summary>
        public AttackCityVoice[] DefenseCity { get; set; } // index: 13, TypeName: Belsavio.DataModels.AttackCityVoice

        public AttackFieldBossVoice[] AttackFieldBoss { get; set; } // index: 14, TypeName: Belsavio.DataModels.AttackFieldBossVoice

        public ItemUseVoice[] ItemUse { get; set; } // index: 15, TypeName: Belsavio.DataModels.ItemUseVoice

        public FriendshipVoiceLevelRangeMaster[] Summoned { get; set; } // index: 16, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public string Introduction { get; set; } // index: 17, TypeName: System.String

        public FriendshipVoiceLevelRangeMaster[] RankingEventGoodRecord { get; set; } // index: 18, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        public FriendshipVoiceLevelRangeMaster[] RankingEventExcellentRecord { get; set; } // index: 19, TypeName: Belsavio.DataModels.FriendshipVoiceLevelRangeMaster

        /// <summary>
        /// Leaves every property null, so code that reads an instance built this way must handle
        /// null arrays and strings.
        /// </summary>
        public ValiantTemplateVoiceMaster()
        {
        }

        public ValiantTemplateVoiceMaster(
            string cvName,
            IEnumerable<ValiantHourlyVoice> hourly,
            IEnumerable<FriendshipVoiceLevelRangeMaster> leveledUp,
            IEnumerable<FriendshipVoiceLevelRangeMaster> captured,
            IEnumerable<FriendshipVoiceLevelRangeMaster> @sealed,
            IEnumerable<FriendshipVoiceLevelRangeMaster> dead,
            IEnumerable<FriendshipVoiceLevelRangeMaster> built,
            IEnumerable<FriendshipVoiceLevelRangeMaster> researched,
            IEnumerable<FriendshipVoiceLevelRangeMaster> detail,
            IEnumerable<FriendshipVoiceLevelRangeMaster> acquiredReward,
            IEnumerable<FriendshipVoiceLevelRangeMaster> recommendedSkuItem,
            IEnumerable<FriendshipVoiceLevelRangeMaster> dailyBonus,
            IEnumerable<AttackCityVoice> attackCity,
            IEnumerable<AttackCityVoice> defenseCity,
            IEnumerable<AttackFieldBossVoice> attackFieldBoss,
            IEnumerable<ItemUseVoice> itemUse,
            IEnumerable<FriendshipVoiceLevelRangeMaster> summoned,
            string introduction,
            IEnumerable<FriendshipVoiceLevelRangeMaster> rankingEventGoodRecord,
            IEnumerable<FriendshipVoiceLevelRangeMaster> rankingEventExcellentRecord)
        {
            // Strings are immutable in .NET, so assigning them directly lets the new instance
            // share them without risk of later edits through another instance.
            CvName = cvName;
            // A null sequence leaves the property null, while an empty list yields an empty array:
            // passing null for hourly keeps Hourly null, but passing new List of nothing gives a
            // zero-length array. ToArray enumerates the source right away, so items added to that
            // source later do not appear in this array.
            if (hourly != null) Hourly = hourly.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (leveledUp != null) LeveledUp = leveledUp.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (captured != null) Captured = captured.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (@sealed != null) Sealed = @sealed.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (dead != null) Dead = dead.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (built != null) Built = built.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (researched != null) Researched = researched.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (detail != null) Detail = detail.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (acquiredReward != null) AcquiredReward = acquiredReward.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (recommendedSkuItem != null) RecommendedSkuItem = recommendedSkuItem.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (dailyBonus != null) DailyBonus = dailyBonus.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (attackCity != null) AttackCity = attackCity.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (defenseCity != null) DefenseCity = defenseCity.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (attackFieldBoss != null) AttackFieldBoss = attackFieldBoss.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (itemUse != null) ItemUse = itemUse.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (summoned != null) Summoned = summoned.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            // Assigned between the Summoned and RankingEventGoodRecord arrays, the same order as
            // the indexes 16, 17 and 18.
            Introduction = introduction;
            if (rankingEventGoodRecord != null) RankingEventGoodRecord = rankingEventGoodRecord.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            if (rankingEventExcellentRecord != null) RankingEventExcellentRecord = rankingEventExcellentRecord.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
        }

        /// <summary>
        /// Reads every property of x, so a null x throws NullReferenceException; arrays on x go
        /// back through the DeepClone path, so the new instance gets arrays of its own, and null
        /// arrays on x stay null.
        /// </summary>
        public ValiantTemplateVoiceMaster(ValiantTemplateVoiceMaster x)
            : this(x.CvName, x.Hourly, x.LeveledUp, x.Captured, x.Sealed, x.Dead, x.Built, x.Researched, x.Detail,
                   x.AcquiredReward, x.RecommendedSkuItem, x.DailyBonus, x.AttackCity, x.DefenseCity, x.AttackFieldBoss,
                   x.ItemUse, x.Summoned, x.Introduction, x.RankingEventGoodRecord, x.RankingEventExcellentRecord)
        {
        }
    }
}

namespace Belsavio.DataModels
{
    /// <summary>
    /// Groups an array of RewardPlan entries with an outline and a description, and takes a
    /// MasterRepository after construction through IDependent.
    /// </summary>
    public class VipRankRewardMaster : GeneratedCommon.Reflection.IRecordAccessor , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// Stays null until SetRepository runs; nothing else in this class assigns it.
        /// </summary>
        protected MasterRepository _masters;

        public RewardPlan[] Rewards { get; set; } // index: 0, TypeName: Belsavio.DataModels.RewardPlan

        public string Outline { get; set; } // index: 1, TypeName: System.String

        public string Description { get; set; } // index: 2, TypeName: System.String

        public VipRankRewardMaster()
        {
        }

        public VipRankRewardMaster(IEnumerable<RewardPlan> rewards, string outline, string description)
        {
            // Same null rule as the other array constructors: null rewards keeps Rewards null, and
            // an empty sequence gives an empty array.
            if (rewards != null) Rewards = rewards.Select(item => ClonerExtensions.DeepClone(item)).ToArray();
            Outline = outline;
            Description = description;
        }

        /// <summary>
        /// A null x throws NullReferenceException when its properties are read.
        /// </summary>
        public VipRankRewardMaster(VipRankRewardMaster x)
            : this(x.Rewards, x.Outline, x.Description)
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// type is registered by the time New or any constructor has run.
        /// </summary>
        static VipRankRewardMaster()
        {
            // The index given to each RecordFieldInfo must match the case labels in Get and Set
            // below; if fields are reordered or added, all three places must change together.
            TypeRepository.Register(typeof(VipRankRewardMaster), new ComplexTypeInfo(
                typeof(VipRankRewardMaster),
                new[]
                {
                    new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0),
                    new RecordFieldInfo(typeof(string), "outline", 1),
                    new RecordFieldInfo(typeof(string), "description", 2),
                },
                -1122711884,
                New,
                null));
        }

        /// <summary>
        /// Private, so code outside the class reaches it only through the delegate passed to the
        /// registration; it returns an instance with every property null.
        /// </summary>
        private static VipRankRewardMaster New()
        {
            return new VipRankRewardMaster();
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Maps positions to properties in the registered order; an index outside 0 to 2
            // returns null, which a caller cannot tell apart from a property that is itself null.
            switch (index)
            {
                case 0: return Rewards;
                case 1: return Outline;
                case 2: return Description;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // An index outside 0 to 2 is ignored without error; a value of the wrong type, such as
            // an int for index 1, throws InvalidCastException at the cast.
            switch (index)
            {
                case 0: Rewards = (RewardPlan[])value; break;
                case 1: Outline = (string)value; break;
                case 2: Description = (string)value; break;
            }
        }

        /// <summary>
        /// Stores the repository first and then passes it to the reward entries, so each RewardPlan
        /// receives the same instance this object keeps.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only the array present at call time is handed on: if Rewards is replaced later
            // through the setter or Set, the new entries get the repository only when
            // SetRepository is called again.
            if (Rewards != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
        }
    }
}

namespace Belsavio.DataModels
{
    /// <summary>
    /// A WarEvent subtype whose data fields are all inherited; it adds a fixed Discriminator, a
    /// registration and positional access, and takes a SyncRepository through IDependent.
    /// </summary>
    public class WarEventCrystalCastleUniqueBoss : WarEvent, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
    {
        public override Belsavio.DataModels.WarEventType Discriminator
        {
            get
            {
                // Always returns the same enum value whatever the field values are, so code that
                // checks Discriminator can tell this subtype apart from other WarEvent subtypes.
                return WarEventType.CrystalCastleUniqueBoss;
            }
        }

        public WarEventCrystalCastleUniqueBoss()
        {
        }

        /// <summary>
        /// Assigns the inherited properties directly with no cloning, since each is a value type or
        /// an immutable string.
        /// </summary>
        public WarEventCrystalCastleUniqueBoss(int id, System.DateTimeOffset startDate, System.DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId)
        {
            Id = id;
            StartDate = startDate;
            EndDate = endDate;
            IsVisible = isVisible;
            Description = description;
            FieldBgmName = fieldBgmName;
            ImageId = imageId;
        }

        /// <summary>
        /// A null x throws NullReferenceException when its properties are read.
        /// </summary>
        public WarEventCrystalCastleUniqueBoss(WarEventCrystalCastleUniqueBoss x)
            : this(x.Id, x.StartDate, x.EndDate, x.IsVisible, x.Description, x.FieldBgmName, x.ImageId)
        {
        }

        static WarEventCrystalCastleUniqueBoss()
        {
            // Registers a MergedChildTypeInfo whose field table lists indexes 0 to 6 in the same
            // order as the Get and Set switches; the snake_case names such as start_date are the
            // keys paired with each index.
            TypeRepository.Register(typeof(WarEventCrystalCastleUniqueBoss), new MergedChildTypeInfo(
                typeof(WarEventCrystalCastleUniqueBoss),
                new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0),
                    new RecordFieldInfo(typeof(System.DateTimeOffset), "start_date", 1),
                    new RecordFieldInfo(typeof(System.DateTimeOffset), "end_date", 2),
                    new RecordFieldInfo(typeof(bool), "is_visible", 3),
                    new RecordFieldInfo(typeof(string), "description", 4),
                    new RecordFieldInfo(typeof(string), "field_bgm_name", 5),
                    new RecordFieldInfo(typeof(int), "image_id", 6),
                },
                1897865289,
                New,
                1,
                null));
        }

        /// <summary>
        /// Returns an instance with default values, with Id and ImageId at 0 and IsVisible false,
        /// for the registration to fill field by field.
        /// </summary>
        private static WarEventCrystalCastleUniqueBoss New()
        {
            return new WarEventCrystalCastleUniqueBoss();
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Value-type fields come back boxed, so each read of Id, StartDate, EndDate,
                // IsVisible or ImageId allocates a new object; indexes outside 0 to 6 return null.
                case 0: return Id;
                case 1: return StartDate;
                case 2: return EndDate;
                case 3: return IsVisible;
                case 4: return Description;
                case 5: return FieldBgmName;
                case 6: return ImageId;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing must match the exact type: a boxed long for index 0 throws
                // InvalidCastException, and null for index 0, 1, 2, 3 or 6 throws
                // NullReferenceException; indexes outside 0 to 6 are ignored.
                case 0: Id = (int)value; break;
                case 1: StartDate = (System.DateTimeOffset)value; break;
                case 2: EndDate = (System.DateTimeOffset)value; break;
                case 3: IsVisible = (bool)value; break;
                case 4: Description = (string)value; break;
                case 5: FieldBgmName = (string)value; break;
                case 6: ImageId = (int)value; break;
            }
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Stores the repository in the inherited _inventories member and passes it to nothing
            // else, since this type holds no dependent children.
            _inventories = repository;
        }
    }
}

namespace Belsavio.DataModels
{
    /// <summary>
    /// Has the same fields, constructors and positional layout as WarEventCrystalCastleUniqueBoss;
    /// only the Discriminator value and the values passed to the registration differ.
    /// </summary>
    public class WarEventCrystalCastleWishSelecting : WarEvent, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
    {
        public override Belsavio.DataModels.WarEventType Discriminator
        {
            get
            {
                // Fixed value that tells this subtype apart from other WarEvent subtypes, whatever
                // the field values are.
                return WarEventType.CrystalCastleWishSelecting;
            }
        }

        public WarEventCrystalCastleWishSelecting()
        {
        }

        /// <summary>
        /// Assigns the inherited properties directly; every parameter is a value type or an
        /// immutable string, so no cloning is needed.
        /// </summary>
        public WarEventCrystalCastleWishSelecting(int id, System.DateTimeOffset startDate, System.DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId)
        {
            Id = id;
            StartDate = startDate;
            EndDate = endDate;
            IsVisible = isVisible;
            Description = description;
            FieldBgmName = fieldBgmName;
            ImageId = imageId;
        }

        /// <summary>
        /// A null x throws NullReferenceException when its properties are read.
        /// </summary>
        public WarEventCrystalCastleWishSelecting(WarEventCrystalCastleWishSelecting x)
            : this(x.Id, x.StartDate, x.EndDate, x.IsVisible, x.Description, x.FieldBgmName, x.ImageId)
        {
        }

        static WarEventCrystalCastleWishSelecting()
        {
            // Field indexes 0 to 6 here must stay in step with the Get and Set switches below, as
            // in the sibling subtype.
            TypeRepository.Register(typeof(WarEventCrystalCastleWishSelecting), new MergedChildTypeInfo(
                typeof(WarEventCrystalCastleWishSelecting),
                new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0),
                    new RecordFieldInfo(typeof(System.DateTimeOffset), "start_date", 1),
                    new RecordFieldInfo(typeof(System.DateTimeOffset), "end_date", 2),
                    new RecordFieldInfo(typeof(bool), "is_visible", 3),
                    new RecordFieldInfo(typeof(string), "description", 4),
                    new RecordFieldInfo(typeof(string), "field_bgm_name", 5),
                    new RecordFieldInfo(typeof(int), "image_id", 6),
                },
                330193287,
                New,
                3,
                null));
        }

        /// <summary>
        /// Returns a default instance for the registration to fill by index.
        /// </summary>
        private static WarEventCrystalCastleWishSelecting New()
        {
            return new WarEventCrystalCastleWishSelecting();
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Indexes outside 0 to 6 return null; value-type fields are returned boxed.
                case 0: return Id;
                case 1: return StartDate;
                case 2: return EndDate;
                case 3: return IsVisible;
                case 4: return Description;
                case 5: return FieldBgmName;
                case 6: return ImageId;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing null into Id, StartDate, EndDate, IsVisible or ImageId throws
                // NullReferenceException, a value of the wrong type throws InvalidCastException,
                // and an unknown index is ignored.
                case 0: Id = (int)value; break;
                case 1: StartDate = (System.DateTimeOffset)value; break;
                case 2: EndDate = (System.DateTimeOffset)value; break;
                case 3: IsVisible = (bool)value; break;
                case 4: Description = (string)value; break;
                case 5: FieldBgmName = (string)value; break;
                case 6: ImageId = (int)value; break;
            }
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Only stores the repository in the inherited _inventories member; nothing is passed
            // on.
            _inventories = repository;
        }
    }
}
