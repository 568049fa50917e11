/*
 * Defines eight small master record classes, each a SmallMaster subclass that holds one group of
 * settings and reports a fixed Discriminator value for its kind. Every class follows the same
 * pattern: a parameterless constructor used by the registered factory, a value constructor that
 * deep-clones nested records or copies arrays, and a copy constructor that goes through the value
 * constructor. A static constructor registers each class with TypeRepository, listing its fields
 * by type, snake_case name and index. The explicit IRecordAccessor Get and Set map those same
 * indices to properties, so a generic reader can create an empty instance through the factory and
 * then fill it field by field.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Holds an inherited Id plus an array of ConsumableValueMaster records, exposed as record
    /// fields 0 and 1.
    /// </summary>
    public class SmallMasterConsumableValue : SmallMaster, IRecordAccessor
    {
        /// <summary>
        /// The getter returns a constant, so the kind cannot change after construction and does not
        /// depend on any property.
        /// </summary>
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.ConsumableValue; }
        }
        public ConsumableValueMaster[] ConsumableValueMasters {
            get; set;
        }

        /// <summary>
        /// Leaves ConsumableValueMasters null. The factory registered below uses this constructor
        /// before Set fills the fields.
        /// </summary>
        public SmallMasterConsumableValue() {
        }
        /// <summary>
        /// Gives this record its own copies of the data, so it shares no nested object with the
        /// caller's sequence.
        /// </summary>
        public SmallMasterConsumableValue(Int32 id, IEnumerable<ConsumableValueMaster> consumableValueMasters) {
            Id = id;
            // A null sequence leaves the property null rather than an empty array. An empty
            // sequence produces an empty array, so null and empty stay distinct.
            if (consumableValueMasters != null) {
                // Each element is deep-cloned, so later edits to the caller's masters do not reach
                // this record. ToArray enumerates the sequence once, at construction.
                ConsumableValueMasters = consumableValueMasters.Select(master => master.DeepClone()).ToArray();
            }
        }
        /// <summary>
        /// Passes the source's array to the value constructor, so the copy gets deep-cloned masters
        /// rather than the same array. A null x throws NullReferenceException when x.Id is read.
        /// </summary>
        public SmallMasterConsumableValue(SmallMasterConsumableValue x)
            : this(x.Id, x.ConsumableValueMasters) {
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the
        /// registration happens lazily on first touch of the type.
        /// </summary>
        static SmallMasterConsumableValue() {
            // The index in each RecordFieldInfo must match the case numbers in Get and Set below.
            // Adding a field means updating all three places together.
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(ConsumableValueMaster[]), "consumable_value_masters", 1),
            };
            TypeRepository.Register(typeof(SmallMasterConsumableValue),
                new MergedChildTypeInfo(typeof(SmallMasterConsumableValue), fields, 365692615, new Func<Object>(New), 6, (Func<Object, IRecordAccessor>)null));
        }
        /// <summary>
        /// Registered as the factory delegate, so registry-driven construction always starts from
        /// an empty instance.
        /// </summary>
        private static SmallMasterConsumableValue New() {
            return new SmallMasterConsumableValue();
        }

        /// <summary>
        /// Returns the value boxed as Object, so Id comes back as a boxed Int32. An index outside 0
        /// and 1 returns null instead of throwing.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return ConsumableValueMasters;
                default: return null;
            }
        }
        /// <summary>
        /// Stores the given array reference as is, without the cloning the constructor does.
        /// Passing null for index 0 throws NullReferenceException on unboxing, a wrong type throws
        /// InvalidCastException, and an unknown index is silently ignored.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: ConsumableValueMasters = (ConsumableValueMaster[])value; break;
            }
        }
    }
    /// <summary>
    /// Holds an inherited Id and a plain array of integer grades, exposed as fields 0 and 1.
    /// </summary>
    public class SmallMasterEquipmentDisplayGrade : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.EquipmentDisplayGrade; }
        }
        public Int32[] Grades {
            get; set;
        }

        public SmallMasterEquipmentDisplayGrade() {
        }
        /// <summary>
        /// ToArray copies the integers into a new array, so the record does not share the caller's
        /// array. No DeepClone is needed for a value type.
        /// </summary>
        public SmallMasterEquipmentDisplayGrade(Int32 id, IEnumerable<Int32> grades) {
            Id = id;
            if (grades != null) {
                Grades = grades.ToArray();
            }
        }
        /// <summary>
        /// For example, copying a source whose Grades is {1, 3} yields a new {1, 3} array, so
        /// changing one array leaves the other unchanged.
        /// </summary>
        public SmallMasterEquipmentDisplayGrade(SmallMasterEquipmentDisplayGrade x)
            : this(x.Id, x.Grades) {
        }

        static SmallMasterEquipmentDisplayGrade() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(Int32[]), "grades", 1),
            };
            TypeRepository.Register(typeof(SmallMasterEquipmentDisplayGrade),
                new MergedChildTypeInfo(typeof(SmallMasterEquipmentDisplayGrade), fields, -1625640308, new Func<Object>(New), 13, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterEquipmentDisplayGrade New() {
            return new SmallMasterEquipmentDisplayGrade();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return Grades;
                default: return null;
            }
        }
        /// <summary>
        /// Index 1 stores the array reference directly. A caller that keeps that array can later
        /// change this record's grades.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: Grades = (Int32[])value; break;
            }
        }
    }
    /// <summary>
    /// Holds an inherited Id, a scalar DefaultCount and an array of ConditionAbilityNode records,
    /// as fields 0 to 2.
    /// </summary>
    public class SmallMasterEquipmentSuiteSettings : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.EquipmentSuiteSettings; }
        }
        public Int32 DefaultCount {
            get; set;
        }
        /// <summary>
        /// Stays null when no conditions were given to the constructor or set through index 2.
        /// </summary>
        public ConditionAbilityNode[] UnlockConditions {
            get; set;
        }

        public SmallMasterEquipmentSuiteSettings() {
        }
        /// <summary>
        /// DefaultCount is a value type and is copied directly. Only the condition nodes need
        /// DeepClone.
        /// </summary>
        public SmallMasterEquipmentSuiteSettings(Int32 id, Int32 defaultCount, IEnumerable<ConditionAbilityNode> unlockConditions) {
            Id = id;
            DefaultCount = defaultCount;
            if (unlockConditions != null) {
                UnlockConditions = unlockConditions.Select(node => node.DeepClone()).ToArray();
            }
        }
        public SmallMasterEquipmentSuiteSettings(SmallMasterEquipmentSuiteSettings x)
            : this(x.Id, x.DefaultCount, x.UnlockConditions) {
        }

        static SmallMasterEquipmentSuiteSettings() {
            // Three entries, indices 0 to 2, in the same order as the Get and Set cases.
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(Int32), "default_count", 1),
                new RecordFieldInfo(typeof(ConditionAbilityNode[]), "unlock_conditions", 2),
            };
            TypeRepository.Register(typeof(SmallMasterEquipmentSuiteSettings),
                new MergedChildTypeInfo(typeof(SmallMasterEquipmentSuiteSettings), fields, 240929538, new Func<Object>(New), 20, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterEquipmentSuiteSettings New() {
            return new SmallMasterEquipmentSuiteSettings();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return DefaultCount;
                case 2: return UnlockConditions;
                default: return null;
            }
        }
        /// <summary>
        /// Index 1 unboxes to Int32, so a boxed value of another numeric type, such as a Int64,
        /// throws InvalidCastException instead of converting.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: DefaultCount = (Int32)value; break;
                case 2: UnlockConditions = (ConditionAbilityNode[])value; break;
            }
        }
    }
    /// <summary>
    /// Holds an inherited Id, an array of LanguageMaster records and a Boolean flag, as fields 0 to
    /// 2.
    /// </summary>
    public class SmallMasterLanguage : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.Language; }
        }
        public LanguageMaster[] LanguageMasters {
            get; set;
        }
        public Boolean IsTranslatorEnabled {
            get; set;
        }

        public SmallMasterLanguage() {
        }
        /// <summary>
        /// The flag is assigned after the null check, so it is set even when languageMasters is
        /// null. For example, (5, null, true) gives Id 5, LanguageMasters null and
        /// IsTranslatorEnabled true.
        /// </summary>
        public SmallMasterLanguage(Int32 id, IEnumerable<LanguageMaster> languageMasters, Boolean isTranslatorEnabled) {
            Id = id;
            if (languageMasters != null) {
                LanguageMasters = languageMasters.Select(master => master.DeepClone()).ToArray();
            }
            IsTranslatorEnabled = isTranslatorEnabled;
        }
        public SmallMasterLanguage(SmallMasterLanguage x)
            : this(x.Id, x.LanguageMasters, x.IsTranslatorEnabled) {
        }

        static SmallMasterLanguage() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(LanguageMaster[]), "language_masters", 1),
                new RecordFieldInfo(typeof(Boolean), "is_translator_enabled", 2),
            };
            // Registration fixes the field order id, language_masters, is_translator_enabled,
            // matching indices 0, 1 and 2 in Get and Set.
            TypeRepository.Register(typeof(SmallMasterLanguage),
                new MergedChildTypeInfo(typeof(SmallMasterLanguage), fields, -1800378627, new Func<Object>(New), 1, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterLanguage New() {
            return new SmallMasterLanguage();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return LanguageMasters;
                case 2: return IsTranslatorEnabled;
                default: return null;
            }
        }
        /// <summary>
        /// Index 2 unboxes to Boolean, so a null value throws NullReferenceException rather than
        /// becoming false.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: LanguageMasters = (LanguageMaster[])value; break;
                case 2: IsTranslatorEnabled = (Boolean)value; break;
            }
        }
    }
    /// <summary>
    /// Holds an inherited Id, two integer settings and an array of LoadingTipsMaster records, as
    /// fields 0 to 3.
    /// </summary>
    public class SmallMasterLoadingTips : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.LoadingTips; }
        }
        public Int32 MaxCount {
            get; set;
        }
        public Int32 BackgroundImageId {
            get; set;
        }
        public LoadingTipsMaster[] LoadingTipsMasters {
            get; set;
        }

        public SmallMasterLoadingTips() {
        }
        /// <summary>
        /// The two integers are stored as given with no range check. Only the tips array is
        /// null-checked and cloned.
        /// </summary>
        public SmallMasterLoadingTips(Int32 id, Int32 maxCount, Int32 backgroundImageId, IEnumerable<LoadingTipsMaster> loadingTipsMasters) {
            Id = id;
            MaxCount = maxCount;
            BackgroundImageId = backgroundImageId;
            if (loadingTipsMasters != null) {
                LoadingTipsMasters = loadingTipsMasters.Select(master => master.DeepClone()).ToArray();
            }
        }
        public SmallMasterLoadingTips(SmallMasterLoadingTips x)
            : this(x.Id, x.MaxCount, x.BackgroundImageId, x.LoadingTipsMasters) {
        }

        static SmallMasterLoadingTips() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(Int32), "max_count", 1),
                new RecordFieldInfo(typeof(Int32), "background_image_id", 2),
                new RecordFieldInfo(typeof(LoadingTipsMaster[]), "loading_tips_masters", 3),
            };
            TypeRepository.Register(typeof(SmallMasterLoadingTips),
                new MergedChildTypeInfo(typeof(SmallMasterLoadingTips), fields, 1994268279, new Func<Object>(New), 16, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterLoadingTips New() {
            return new SmallMasterLoadingTips();
        }

        /// <summary>
        /// For example, Get(3) returns the LoadingTipsMasters array itself, and Get(4) returns null
        /// because only indices 0 to 3 are mapped.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return MaxCount;
                case 2: return BackgroundImageId;
                case 3: return LoadingTipsMasters;
                default: return null;
            }
        }
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: MaxCount = (Int32)value; break;
                case 2: BackgroundImageId = (Int32)value; break;
                case 3: LoadingTipsMasters = (LoadingTipsMaster[])value; break;
            }
        }
    }
    /// <summary>
    /// Holds an inherited Id, an enum mode, three integer settings and one nested
    /// InvitationSettings object, as fields 0 to 5.
    /// </summary>
    public class SmallMasterStaticGameSettings : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.StaticGameSettings; }
        }
        public SerializationMode FieldSerializationMode {
            get; set;
        }
        public Int32 StrongholdGradeForHintButtonHide {
            get; set;
        }
        public InvitationSettings InvitationSettings {
            get; set;
        }
        public Int32 TimeSynchronizationInterval {
            get; set;
        }
        public Int32 RecommendedSkuItemForcePickupSeconds {
            get; set;
        }

        public SmallMasterStaticGameSettings() {
        }
        /// <summary>
        /// Parameters are assigned in field-index order. The nested settings object is the only
        /// member that needs cloning.
        /// </summary>
        public SmallMasterStaticGameSettings(Int32 id, SerializationMode fieldSerializationMode, Int32 strongholdGradeForHintButtonHide, InvitationSettings invitationSettings, Int32 timeSynchronizationInterval, Int32 recommendedSkuItemForcePickupSeconds) {
            Id = id;
            FieldSerializationMode = fieldSerializationMode;
            StrongholdGradeForHintButtonHide = strongholdGradeForHintButtonHide;
            // Unlike the array-holding classes, this clones a single object. A null argument
            // leaves InvitationSettings null.
            if (invitationSettings != null) {
                this.InvitationSettings = invitationSettings.DeepClone();
            }
            TimeSynchronizationInterval = timeSynchronizationInterval;
            RecommendedSkuItemForcePickupSeconds = recommendedSkuItemForcePickupSeconds;
        }
        public SmallMasterStaticGameSettings(SmallMasterStaticGameSettings x)
            : this(x.Id, x.FieldSerializationMode, x.StrongholdGradeForHintButtonHide, x.InvitationSettings, x.TimeSynchronizationInterval, x.RecommendedSkuItemForcePickupSeconds) {
        }

        static SmallMasterStaticGameSettings() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(SerializationMode), "field_serialization_mode", 1),
                new RecordFieldInfo(typeof(Int32), "stronghold_grade_for_hint_button_hide", 2),
                new RecordFieldInfo(typeof(InvitationSettings), "invitation_settings", 3),
                new RecordFieldInfo(typeof(Int32), "time_synchronization_interval", 4),
                new RecordFieldInfo(typeof(Int32), "recommended_sku_item_force_pickup_seconds", 5),
            };
            // Six entries, indices 0 to 5. Any new field must take index 6 and get matching Get
            // and Set cases.
            TypeRepository.Register(typeof(SmallMasterStaticGameSettings),
                new MergedChildTypeInfo(typeof(SmallMasterStaticGameSettings), fields, 1747013492, new Func<Object>(New), 18, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterStaticGameSettings New() {
            return new SmallMasterStaticGameSettings();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return FieldSerializationMode;
                case 2: return StrongholdGradeForHintButtonHide;
                case 3: return this.InvitationSettings;
                case 4: return TimeSynchronizationInterval;
                case 5: return RecommendedSkuItemForcePickupSeconds;
                default: return null;
            }
        }
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                // Index 1 unboxes to SerializationMode, so the value must be a boxed value of that
                // enum or a compatible type.
                case 1: FieldSerializationMode = (SerializationMode)value; break;
                case 2: StrongholdGradeForHintButtonHide = (Int32)value; break;
                case 3: this.InvitationSettings = (InvitationSettings)value; break;
                case 4: TimeSynchronizationInterval = (Int32)value; break;
                case 5: RecommendedSkuItemForcePickupSeconds = (Int32)value; break;
            }
        }
    }
    /// <summary>
    /// Holds the same DefaultCount and UnlockConditions fields as
    /// SmallMasterEquipmentSuiteSettings, plus an array of TroopsSuiteBoostMaster records, as
    /// fields 0 to 3.
    /// </summary>
    public class SmallMasterTroopsSuiteSettings : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.TroopsSuiteSettings; }
        }
        public Int32 DefaultCount {
            get; set;
        }
        public ConditionAbilityNode[] UnlockConditions {
            get; set;
        }
        public TroopsSuiteBoostMaster[] TroopsSuiteBoostMasters {
            get; set;
        }

        public SmallMasterTroopsSuiteSettings() {
        }
        /// <summary>
        /// Each array is null-checked and cloned on its own, so one may be null while the other is
        /// filled.
        /// </summary>
        public SmallMasterTroopsSuiteSettings(Int32 id, Int32 defaultCount, IEnumerable<ConditionAbilityNode> unlockConditions, IEnumerable<TroopsSuiteBoostMaster> troopsSuiteBoostMasters) {
            Id = id;
            DefaultCount = defaultCount;
            if (unlockConditions != null) {
                UnlockConditions = unlockConditions.Select(node => node.DeepClone()).ToArray();
            }
            if (troopsSuiteBoostMasters != null) {
                TroopsSuiteBoostMasters = troopsSuiteBoostMasters.Select(master => master.DeepClone()).ToArray();
            }
        }
        public SmallMasterTroopsSuiteSettings(SmallMasterTroopsSuiteSettings x)
            : this(x.Id, x.DefaultCount, x.UnlockConditions, x.TroopsSuiteBoostMasters) {
        }

        static SmallMasterTroopsSuiteSettings() {
            // Four entries, indices 0 to 3, in the same order as the Get and Set cases.
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(Int32), "default_count", 1),
                new RecordFieldInfo(typeof(ConditionAbilityNode[]), "unlock_conditions", 2),
                new RecordFieldInfo(typeof(TroopsSuiteBoostMaster[]), "troops_suite_boost_masters", 3),
            };
            TypeRepository.Register(typeof(SmallMasterTroopsSuiteSettings),
                new MergedChildTypeInfo(typeof(SmallMasterTroopsSuiteSettings), fields, 200868862, new Func<Object>(New), 23, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterTroopsSuiteSettings New() {
            return new SmallMasterTroopsSuiteSettings();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return DefaultCount;
                case 2: return UnlockConditions;
                case 3: return TroopsSuiteBoostMasters;
                default: return null;
            }
        }
        /// <summary>
        /// Each array is stored by reference. A null value is accepted for indices 2 and 3 because
        /// arrays are reference types.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: DefaultCount = (Int32)value; break;
                case 2: UnlockConditions = (ConditionAbilityNode[])value; break;
                case 3: TroopsSuiteBoostMasters = (TroopsSuiteBoostMaster[])value; break;
            }
        }
    }
    /// <summary>
    /// Holds an inherited Id and three integer settings, as fields 0 to 3. There are no nested
    /// records, so none of the constructors clone anything.
    /// </summary>
    public class SmallMasterVip : SmallMaster, IRecordAccessor
    {
        public override SmallMasterType Discriminator {
            get { return SmallMasterType.Vip; }
        }
        public Int32 CompleteJobInstantlySeconds {
            get; set;
        }
        public Int32 RequiredRankForOpenAllAllianceGifts {
            get; set;
        }
        public Int32 RequiredRankForSearchRecommendedFieldBoss {
            get; set;
        }

        public SmallMasterVip() {
        }
        /// <summary>
        /// Every value is a value type, so plain assignment already gives the new record its own
        /// copies.
        /// </summary>
        public SmallMasterVip(Int32 id, Int32 completeJobInstantlySeconds, Int32 requiredRankForOpenAllAllianceGifts, Int32 requiredRankForSearchRecommendedFieldBoss) {
            Id = id;
            CompleteJobInstantlySeconds = completeJobInstantlySeconds;
            RequiredRankForOpenAllAllianceGifts = requiredRankForOpenAllAllianceGifts;
            RequiredRankForSearchRecommendedFieldBoss = requiredRankForSearchRecommendedFieldBoss;
        }
        public SmallMasterVip(SmallMasterVip x)
            : this(x.Id, x.CompleteJobInstantlySeconds, x.RequiredRankForOpenAllAllianceGifts, x.RequiredRankForSearchRecommendedFieldBoss) {
        }

        static SmallMasterVip() {
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0),
                new RecordFieldInfo(typeof(Int32), "complete_job_instantly_seconds", 1),
                new RecordFieldInfo(typeof(Int32), "required_rank_for_open_all_alliance_gifts", 2),
                new RecordFieldInfo(typeof(Int32), "required_rank_for_search_recommended_field_boss", 3),
            };
            // Four Int32 fields, indices 0 to 3, matching the Get and Set cases below.
            TypeRepository.Register(typeof(SmallMasterVip),
                new MergedChildTypeInfo(typeof(SmallMasterVip), fields, 472719487, new Func<Object>(New), 7, (Func<Object, IRecordAccessor>)null));
        }
        private static SmallMasterVip New() {
            return new SmallMasterVip();
        }

        Object IRecordAccessor.Get(Int32 index) {
            switch (index) {
                case 0: return Id;
                case 1: return CompleteJobInstantlySeconds;
                case 2: return RequiredRankForOpenAllAllianceGifts;
                case 3: return RequiredRankForSearchRecommendedFieldBoss;
                default: return null;
            }
        }
        /// <summary>
        /// All four indices unbox to Int32, so a null value at any mapped index throws
        /// NullReferenceException.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value) {
            switch (index) {
                case 0: Id = (Int32)value; break;
                case 1: CompleteJobInstantlySeconds = (Int32)value; break;
                case 2: RequiredRankForOpenAllAllianceGifts = (Int32)value; break;
                case 3: RequiredRankForSearchRecommendedFieldBoss = (Int32)value; break;
            }
        }
    }
}
