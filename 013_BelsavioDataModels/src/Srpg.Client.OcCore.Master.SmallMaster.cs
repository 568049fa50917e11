/*
 * Defines in-memory master-data records: a sleep-mode time setting and a family of small master
 * tables that share an integer Id. Each type registers a field schema with the TypeRepository from
 * its static constructor, so a generic reader can create instances and move values in and out by
 * field index. Values pass either as boxed objects through the explicit IRecordAccessor Get/Set,
 * or as Number through IRecordNumberAccessor GetNumber/SetNumber for the fields flagged numeric.
 * The index in every switch must match the index in the registered RecordFieldInfo.
 * SmallMaster.New maps a SmallMasterType to an empty subclass, and SetRepository stores a
 * MasterRepository in _masters, which some subclasses also hand on to their nested arrays.
 */
namespace Belsavio.DataModels {

    #region Usings
    using TimeSpan = System.TimeSpan;
    using DateTime = global::System.DateTime;
    using Regex = System.Text.RegularExpressions.Regex;
    using WelneLio.Inventories;
    using GeneratedCommon.Dependency;
    #endregion

    /// <summary>
    /// 寝所の「自由な一時間」の設定です。
    /// </summary>
    public class SleepModeOption
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 開始時刻。
        /// </summary>
        public TimeOfDay StartTime { get; set; }
        /// <summary>
        /// 終了時刻。
        /// </summary>
        public TimeOfDay EndTime { get; set; }
        /// <summary>
        /// オフセット時刻。
        /// </summary>
        public TimeOfDay OffsetTime { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SleepModeOption()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SleepModeOption(
            TimeOfDay startTime,
            TimeOfDay endTime,
            TimeOfDay offsetTime)
        {
            // The three times are stored as given; nothing here checks that the start precedes the
            // end or limits the offset.
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.OffsetTime = offsetTime;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used. It registers
        /// the field names, indices 0 to 2 and the factory lambda. These indices are the ones Get
        /// and Set switch on, so renumbering one side without the other sends values to the wrong
        /// property.
        /// </summary>
        static SleepModeOption()
        {
            // Registered as a ComplexTypeInfo, unlike the SmallMaster family, which uses
            // MergedBaseTypeInfo and MergedChildTypeInfo. The last argument of every
            // RecordFieldInfo here is false, matching the fact that GetNumber and SetNumber handle
            // none of these fields.
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SleepModeOption),
                new GeneratedCommon.Reflection.ComplexTypeInfo(
                    typeof(SleepModeOption),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.TimeOfDay), "start_time", 0, false),
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.TimeOfDay), "end_time", 1, false),
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.TimeOfDay), "offset_time", 2, false), 
                },
                    792617122,
                    () => new SleepModeOption(),
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Returns the property for the index as object. An index outside 0 to 2 yields null
            // instead of throwing, so Get(3) returns null.
            switch (index)
            {
                case 0:
                    return this.StartTime;
                case 1:
                    return this.EndTime;
                case 2:
                    return this.OffsetTime;

                // Unknown indices land here; callers walking the schema never pass them, but a
                // stray index is not reported.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // No field of this record is numeric, so the switch has only a default branch and
            // every index, valid or not, returns default(Number).
            switch (index)
            {

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Each case casts the incoming object straight to TimeOfDay, so the value must already
            // be a TimeOfDay; a value of another type throws InvalidCastException.
            switch (index)
            {
                case 0:
                    this.StartTime = (Belsavio.DataModels.TimeOfDay)value;
                    break;
                case 1:
                    this.EndTime = (Belsavio.DataModels.TimeOfDay)value;
                    break;
                case 2:
                    this.OffsetTime = (Belsavio.DataModels.TimeOfDay)value;
                    break;

                // An unknown index is ignored without error, so Set(5, x) leaves all three times
                // unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // As in GetNumber, nothing here is numeric, so every index falls to the default branch
            // and the value is dropped.
            switch (index)
            {

                default:
                    break;
            }
        }
        #endregion

    }

    /// <summary>
    /// 小さめのマスターの基底クラスです。メインメモリに常駐させることを目的にしています。
    /// </summary>
    public abstract class SmallMaster
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , WelneLio.Inventories.IIdentifiable
        , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// The repository passed in through IDependent&lt;MasterRepository&gt;.SetRepository stays
        /// null until that call. Anything in a subclass that reads it, such as
        /// DailyBarrierConsumableMaster, is only usable after SetRepository. It is protected so
        /// that subclass SetRepository methods can assign it directly.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public virtual SmallMasterType Discriminator { get { return default(SmallMasterType); } }
        /// <summary>
        /// ID。この小さいマスターの番号です。
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMaster()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMaster(
            int id)
        {
            // Sets only Id. Subclass constructors do not chain to this one; they run the
            // parameterless base constructor implicitly and assign Id through the property
            // themselves.
            this.Id = id;
        }

        /// <summary>
        /// 指定した派生クラスの区別に対応する、ゼロクリアーされたクラスのインスタンスを生成します。
        /// </summary>
        public static SmallMaster New(SmallMasterType disc)
        {
            // Builds an empty instance for a discriminator, with arrays null, numbers zero and
            // bools false, for a reader to fill in through Set. For the classes shown here, the
            // case matches what that class's Discriminator returns; for example,
            // SmallMasterType.Boost gives a SmallMasterBoost whose Discriminator is Boost.
            switch (disc)
            {
                case SmallMasterType.Language:
                    return new SmallMasterLanguage();
                case SmallMasterType.Cell:
                    return new SmallMasterCell();
                case SmallMasterType.AbilityDisplay:
                    return new SmallMasterAbilityDisplay();
                case SmallMasterType.Boost:
                    return new SmallMasterBoost();
                case SmallMasterType.ConsumableValue:
                    return new SmallMasterConsumableValue();
                case SmallMasterType.Vip:
                    return new SmallMasterVip();
                case SmallMasterType.Operation:
                    return new SmallMasterOperation();
                case SmallMasterType.Blacklist:
                    return new SmallMasterBlacklist();
                case SmallMasterType.EquipmentDisplayGrade:
                    return new SmallMasterEquipmentDisplayGrade();
                case SmallMasterType.AbilityGroupDisplay:
                    return new SmallMasterAbilityGroupDisplay();
                case SmallMasterType.BoostCategory:
                    return new SmallMasterBoostCategory();
                case SmallMasterType.LoadingTips:
                    return new SmallMasterLoadingTips();
                case SmallMasterType.CityWalkerOptions:
                    return new SmallMasterCityWalkerOptions();
                case SmallMasterType.StaticGameSettings:
                    return new SmallMasterStaticGameSettings();
                case SmallMasterType.EquipmentSuiteSettings:
                    return new SmallMasterEquipmentSuiteSettings();
                case SmallMasterType.AllianceMissionSettings:
                    return new SmallMasterAllianceMissionSettings();
                case SmallMasterType.BaseAbility:
                    return new SmallMasterBaseAbility();
                case SmallMasterType.TroopsSuiteSettings:
                    return new SmallMasterTroopsSuiteSettings();
                case SmallMasterType.EnhancerSlotSettings:
                    return new SmallMasterEnhancerSlotSettings();
                case SmallMasterType.ConstantPotisions:
                    return new SmallMasterConstantPotisions();
                case SmallMasterType.ValiantStatusDisplay:
                    return new SmallMasterValiantStatusDisplay();
                case SmallMasterType.Expedition:
                    return new SmallMasterExpedition();
                case SmallMasterType.SkuItemExchangeIgnoreItems:
                    return new SmallMasterSkuItemExchangeIgnoreItems();
                // A value with no case of its own returns a SmallMasterLanguage, the same result
                // as the Language case, instead of throwing.
                default:
                    return new SmallMasterLanguage();
            }
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Registers the base type once, with the list of concrete subclasses and the single shared
        /// field "id" at index 0. Each subclass registration repeats id at index 0 and numbers its
        /// own fields from 1, so the base and child layouts line up.
        /// </summary>
        static SmallMaster()
        {
            // Registered under SmallMaster itself, so a lookup by the abstract base type finds the
            // merged schema with its child list.
            var type = typeof(SmallMaster);
            // This list and the cases in New hold the same 23 subclasses in the same order. A new
            // subclass must be added to both, and to SmallMasterType, or New and the registered
            // child list will disagree.
            var childTypes = new[] {
                typeof(SmallMasterLanguage),
                typeof(SmallMasterCell),
                typeof(SmallMasterAbilityDisplay),
                typeof(SmallMasterBoost),
                typeof(SmallMasterConsumableValue),
                typeof(SmallMasterVip),
                typeof(SmallMasterOperation),
                typeof(SmallMasterBlacklist),
                typeof(SmallMasterEquipmentDisplayGrade),
                typeof(SmallMasterAbilityGroupDisplay),
                typeof(SmallMasterBoostCategory),
                typeof(SmallMasterLoadingTips),
                typeof(SmallMasterCityWalkerOptions),
                typeof(SmallMasterStaticGameSettings),
                typeof(SmallMasterEquipmentSuiteSettings),
                typeof(SmallMasterAllianceMissionSettings),
                typeof(SmallMasterBaseAbility),
                typeof(SmallMasterTroopsSuiteSettings),
                typeof(SmallMasterEnhancerSlotSettings),
                typeof(SmallMasterConstantPotisions),
                typeof(SmallMasterValiantStatusDisplay),
                typeof(SmallMasterExpedition),
                typeof(SmallMasterSkuItemExchangeIgnoreItems),
            };

            // The last RecordFieldInfo argument is true for id. In every registration in this
            // document that flag is true exactly for the fields GetNumber and SetNumber handle
            // (int and bool), and false for TimeOfDay and array fields.
            GeneratedCommon.Reflection.TypeRepository.Register(
                type,
                new GeneratedCommon.Reflection.MergedBaseTypeInfo(
                    typeof(SmallMaster),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                },
                    2095315660,
                    childTypes,
                    null
                )
           );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Handles only index 0. A subclass that lists IRecordAccessor again in its own base
            // list re-implements the interface, so interface calls on that subclass reach the
            // subclass switch instead of this one.
            switch (index)
            {
                case 0:
                    return this.Id;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Returning Id here relies on an implicit conversion from int to Number.
            switch (index)
            {
                case 0:
                    return this.Id;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Unboxing with (int) needs a boxed int exactly. A boxed long or short throws
            // InvalidCastException even when the value would fit, and null throws
            // NullReferenceException.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // (int)value uses the explicit conversion Number defines to int; how a value outside
            // the int range is handled depends on that conversion.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region IIdentifiable メンバ

        /// <summary>
        /// Exposes the same integer as an Identity, computed from the current Id on each read, so a
        /// change made through Set or SetNumber shows up at once.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id
        {
            // ToIdentity is applied to the int property, not to a stored field, so no separate
            // identity value can drift from Id.
            get { return this.Id.ToIdentity(); }
        }

        #endregion

        #region IDependentDataModel メンバ

        /// <summary>
        /// Read-only access to _masters for subclass members; it returns null before SetRepository
        /// has run.
        /// </summary>
        protected MasterRepository MasterRepository
        { get { return this._masters; } }

        /// <summary>
        /// This version only stores the repository. Subclasses that list
        /// IDependent&lt;MasterRepository&gt; again replace it with a version that also hands the
        /// repository on. Subclasses that don't, such as SmallMasterBlacklist, use this one.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Overwrites any earlier repository, so calling this again rebinds the record.
            this._masters = repository;
        }
        #endregion
    }


    /// <summary>
    /// 小さめのマスター：アビリティ表示用情報のマスターです。
    /// </summary>
    public class SmallMasterAbilityDisplay
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.AbilityDisplay; } }
        /// <summary>
        /// アビリティ表示用情報のマスター
        /// </summary>
        public AbilityDisplayMaster[] AbilityDisplayMasters { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterAbilityDisplay()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterAbilityDisplay(
            int id,
            AbilityDisplayMaster[] abilityDisplayMasters)
        {
            // The array is kept by reference, not copied, and no repository is passed on here.
            // SetRepository still has to be called afterward for the nested entries.
            this.Id = id;
            this.AbilityDisplayMasters = abilityDisplayMasters;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Registers id at 0 and the array at 1, the array flagged non-numeric, with the
        /// parameterless constructor as factory. These indices must stay equal to the cases in Get,
        /// Set, GetNumber and SetNumber below.
        /// </summary>
        static SmallMasterAbilityDisplay()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterAbilityDisplay),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterAbilityDisplay),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AbilityDisplayMaster[]), "ability_display_masters", 1, false), 
                },
                    -1681153371,
                    () => new SmallMasterAbilityDisplay(),
                    3,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Index 1 returns the array itself, so changes a caller makes to its elements show up
            // in this record.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.AbilityDisplayMasters;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Only Id is numeric. Index 1, the array, falls to default(Number) just like an
            // unknown index.
            switch (index)
            {
                case 0:
                    return this.Id;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Index 1 accepts null and stores it, leaving the record with no entries; a value that
            // is not an AbilityDisplayMaster[] throws InvalidCastException.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.AbilityDisplayMasters = (Belsavio.DataModels.AbilityDisplayMaster[])value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // The array cannot be written as a number, so SetNumber(1, n) is ignored, as are
            // unknown indices.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region IDependentDataModel メンバ

        /// <summary>
        /// Listing IDependent&lt;MasterRepository&gt; again on this class makes this method, not
        /// the base one, run through the interface.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // The null check lets a record with no array bind without error. If
            // AbilityDisplayMasters is replaced through Set afterward, the new array receives no
            // repository until this is called again.
            if (this.AbilityDisplayMasters != null)
                this.AbilityDisplayMasters.SetRepository(repository);
        }
        #endregion

    }

    /// <summary>
    /// 小さめのマスター：アビリティ表示グループ定義マスターです。
    /// </summary>
    public class SmallMasterAbilityGroupDisplay
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.AbilityGroupDisplay; } }
        /// <summary>
        /// アビリティグループ表示用情報のマスター
        /// </summary>
        public AbilityGroupDisplayMaster[] AbilityGroupDisplayMasters { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterAbilityGroupDisplay()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterAbilityGroupDisplay(
            int id,
            AbilityGroupDisplayMaster[] abilityGroupDisplayMasters)
        {
            // Same shape as the other constructors: Id plus the array by reference, with nothing
            // validated.
            this.Id = id;
            this.AbilityGroupDisplayMasters = abilityGroupDisplayMasters;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Registers id and the array field. This class does not list
        /// IDependent&lt;MasterRepository&gt; again, so SetRepository on it is the base version,
        /// which stores _masters and nothing more.
        /// </summary>
        static SmallMasterAbilityGroupDisplay()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterAbilityGroupDisplay),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterAbilityGroupDisplay),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AbilityGroupDisplayMaster[]), "ability_group_display_masters", 1, false), 
                },
                    1979914620,
                    () => new SmallMasterAbilityGroupDisplay(),
                    14,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Index 1 returns the array reference; null comes back both for an unset array and for
            // an unknown index.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.AbilityGroupDisplayMasters;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Only index 0 is numeric; the array field cannot be reached through this accessor.
            switch (index)
            {
                case 0:
                    return this.Id;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Both fields are cast. Null is accepted for index 1, while null for index 0 fails
            // when unboxing to int.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.AbilityGroupDisplayMasters = (Belsavio.DataModels.AbilityGroupDisplayMaster[])value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Writes Id only; a number sent for index 1 is dropped without error.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

    }

    /// <summary>
    /// 小さめのマスター：同盟ミッション用の汎用設定のマスターです。
    /// </summary>
    public class SmallMasterAllianceMissionSettings
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.AllianceMissionSettings; } }
        /// <summary>
        /// 有効フラグ
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterAllianceMissionSettings()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterAllianceMissionSettings(
            int id,
            bool isEnabled)
        {
            // Both fields are plain values. A record made with the parameterless constructor or
            // New starts with Id 0 and IsEnabled false.
            this.Id = id;
            this.IsEnabled = isEnabled;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Both id and is_enabled carry the numeric flag, as in SmallMasterBlacklist, so every
        /// field of this record can also be read and written as a Number.
        /// </summary>
        static SmallMasterAllianceMissionSettings()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterAllianceMissionSettings),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterAllianceMissionSettings),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "is_enabled", 1, true), 
                },
                    -1178178205,
                    () => new SmallMasterAllianceMissionSettings(),
                    21,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // IsEnabled comes back as a boxed bool, not as a number.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.IsEnabled;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Index 1 passes the bool to Number through a conversion Number must provide from
            // bool. The same flag can therefore be read either as an object or as a Number.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.IsEnabled;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // The value for index 1 must be a boxed bool; an int 1 boxed as object throws
            // InvalidCastException instead of becoming true.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.IsEnabled = (System.Boolean)value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // (bool)value uses the explicit conversion Number defines to bool, so which numbers
            // count as true depends on that conversion.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    this.IsEnabled = (bool)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

    }

    /// <summary>
    /// 小さめのマスター：基礎アビリティのマスターです。
    /// </summary>
    public class SmallMasterBaseAbility
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.BaseAbility; } }
        /// <summary>
        /// アビリティ。
        /// </summary>
        public AbilityIndexedValue[] Abilities { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterBaseAbility()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterBaseAbility(
            int id,
            AbilityIndexedValue[] abilities)
        {
            // Abilities is stored by reference; nothing here checks the entries for duplicates or
            // order.
            this.Id = id;
            this.Abilities = abilities;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Same layout as the other child records: id at 0 and the ability array at 1, flagged
        /// non-numeric.
        /// </summary>
        static SmallMasterBaseAbility()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterBaseAbility),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterBaseAbility),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.AbilityIndexedValue[]), "abilities", 1, false), 
                },
                    -1629228669,
                    () => new SmallMasterBaseAbility(),
                    22,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Returns the Abilities array reference at index 1, or null when none was set.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Abilities;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Abilities is not numeric, so only index 0 yields a value other than default(Number).
            switch (index)
            {
                case 0:
                    return this.Id;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Index 1 needs an AbilityIndexedValue[] or null; anything else throws
            // InvalidCastException.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.Abilities = (Belsavio.DataModels.AbilityIndexedValue[])value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Only Id can be written as a number; index 1 and unknown indices are ignored.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region IDependentDataModel メンバ

        /// <summary>
        /// Stores the repository, then hands it to Abilities through the array's SetRepository when
        /// the array is not null. An array assigned later through Set needs another call.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Abilities != null)
                this.Abilities.SetRepository(repository);
        }
        #endregion

    }

    /// <summary>
    /// 小さめのマスター：ブラックリスト用のデータのマスターです。
    /// </summary>
    public class SmallMasterBlacklist
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.Blacklist; } }
        /// <summary>
        /// ブラックリストの登録上限。
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterBlacklist()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterBlacklist(
            int id,
            int capacity)
        {
            // Capacity is stored unchecked, so zero or negative values pass through as given.
            this.Id = id;
            this.Capacity = capacity;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Both fields are flagged numeric, matching GetNumber and SetNumber, which cover indices 0
        /// and 1.
        /// </summary>
        static SmallMasterBlacklist()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterBlacklist),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterBlacklist),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "capacity", 1, true), 
                },
                    1240486307,
                    () => new SmallMasterBlacklist(),
                    11,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Capacity comes back as a boxed int, read as an exact int by the matching Set.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Capacity;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Both indices map to ints, so a numeric reader sees Id at 0 and Capacity at 1.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Capacity;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Both casts unbox to int, so each value must be a boxed int exactly; null or a boxed
            // long throws.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.Capacity = (System.Int32)value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Capacity goes through the same Number-to-int conversion as Id.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    this.Capacity = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

    }

    /// <summary>
    /// 小さめのマスター：強化パーツ用のマスター。
    /// </summary>
    public class SmallMasterBoost
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.Boost; } }
        /// <summary>
        /// 強化パーツ。
        /// </summary>
        public BoostMaster[] BoostMasters { get; set; }
        /// <summary>
        /// 強化の日跨ぎを解除できる消費アイテムのマスターID。
        /// </summary>
        public int DailyBarrierConsumableMasterId { get; set; }
        /// <summary>
        /// 強化の日跨ぎを解除できる最短の残り時間。
        /// </summary>
        public int DailyBarrierShortestDueSeconds { get; set; }
        /// <summary>
        /// 強化の日跨ぎを解除できる最短の残り時間から取得間隔。
        /// </summary>
        public int DailyBarrierChangeIntervalSeconds { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterBoost()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterBoost(
            int id,
            BoostMaster[] boostMasters,
            int dailyBarrierConsumableMasterId,
            int dailyBarrierShortestDueSeconds,
            int dailyBarrierChangeIntervalSeconds)
        {
            // All five values are stored as given. The seconds fields are not checked for being
            // positive, and the consumable ID is not looked up until DailyBarrierConsumableMaster
            // is read.
            this.Id = id;
            this.BoostMasters = boostMasters;
            this.DailyBarrierConsumableMasterId = dailyBarrierConsumableMasterId;
            this.DailyBarrierShortestDueSeconds = dailyBarrierShortestDueSeconds;
            this.DailyBarrierChangeIntervalSeconds = dailyBarrierChangeIntervalSeconds;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Fields run from 0 to 4 with no gap: id, the array, then three ints. Only index 1 is
        /// non-numeric, so GetNumber and SetNumber have cases 0, 2, 3 and 4 but not 1.
        /// </summary>
        static SmallMasterBoost()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterBoost),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterBoost),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.BoostMaster[]), "boost_masters", 1, false), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "daily_barrier_consumable_master_id", 2, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "daily_barrier_shortest_due_seconds", 3, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "daily_barrier_change_interval_seconds", 4, true), 
                },
                    -6907551,
                    () => new SmallMasterBoost(),
                    4,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Each index returns its property: index 1 the BoostMasters array reference, and 2 to
            // 4 boxed ints.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.BoostMasters;
                case 2:
                    return this.DailyBarrierConsumableMasterId;
                case 3:
                    return this.DailyBarrierShortestDueSeconds;
                case 4:
                    return this.DailyBarrierChangeIntervalSeconds;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Case 1 is absent because BoostMasters is an array flagged non-numeric, so
            // GetNumber(1) returns default(Number), the same as an unknown index such as 7.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 2:
                    return this.DailyBarrierConsumableMasterId;
                case 3:
                    return this.DailyBarrierShortestDueSeconds;
                case 4:
                    return this.DailyBarrierChangeIntervalSeconds;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Indices 0 and 2 to 4 unbox to int; index 1 accepts any BoostMaster[] or null.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.BoostMasters = (Belsavio.DataModels.BoostMaster[])value;
                    break;
                case 2:
                    this.DailyBarrierConsumableMasterId = (System.Int32)value;
                    break;
                case 3:
                    this.DailyBarrierShortestDueSeconds = (System.Int32)value;
                    break;
                case 4:
                    this.DailyBarrierChangeIntervalSeconds = (System.Int32)value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Mirrors GetNumber: index 1 has no case, so a number aimed at BoostMasters is
            // dropped.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 2:
                    this.DailyBarrierConsumableMasterId = (int)value;
                    break;
                case 3:
                    this.DailyBarrierShortestDueSeconds = (int)value;
                    break;
                case 4:
                    this.DailyBarrierChangeIntervalSeconds = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region IDependentDataModel メンバ

        /// <summary>
        /// The repository stored here is also the one DailyBarrierConsumableMaster reads on every
        /// access, with no caching, so this call must come before that property is used.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Hands the repository to BoostMasters only when the array exists; a record loaded
            // without boost entries binds without error.
            if (this.BoostMasters != null)
                this.BoostMasters.SetRepository(repository);
        }
        #endregion

        /// <summary>
        /// ［派生参照］強化の日跨ぎを解除できる消費アイテム。
        /// </summary>
        public ConsumableMaster DailyBarrierConsumableMaster
        { get { return this.MasterRepository.GetConsumable(this.DailyBarrierConsumableMasterId); } }
    }

    /// <summary>
    /// 小さめのマスター：強化パーツのカテゴリー用のマスターです。
    /// </summary>
    public class SmallMasterBoostCategory
        : SmallMaster
        , GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// 派生クラスの区別。
        /// </summary>
        public override SmallMasterType Discriminator { get { return SmallMasterType.BoostCategory; } }
        /// <summary>
        /// 強化パーツのカテゴリー
        /// </summary>
        public BoostCategoryMaster[] BoostCategoryMasters { get; set; }

        /// <summary>
        /// 生成器用コンストラクタ。
        /// </summary>
        public SmallMasterBoostCategory()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public SmallMasterBoostCategory(
            int id,
            BoostCategoryMaster[] boostCategoryMasters)
        {
            // Stores Id and the category array as given, by reference.
            this.Id = id;
            this.BoostCategoryMasters = boostCategoryMasters;
        }

        #region IRecordAccessor メンバ

        /// <summary>
        /// Registers id at 0 and the category array at 1, the array flagged non-numeric.
        /// </summary>
        static SmallMasterBoostCategory()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(SmallMasterBoostCategory),
                new GeneratedCommon.Reflection.MergedChildTypeInfo(
                    typeof(SmallMasterBoostCategory),
                    new GeneratedCommon.Reflection.RecordFieldInfo[]{
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), 
                    new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.BoostCategoryMaster[]), "boost_category_masters", 1, false), 
                },
                    955140958,
                    () => new SmallMasterBoostCategory(),
                    15,
                    null
                )
            );
        }

        /// <summary>
        /// フィールドを取得します。
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            // Returns the array reference at index 1, or null for unknown indices.
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.BoostCategoryMasters;

                default:
                    return null;
            }
        }

        /// <summary>
        /// 数値として引き出せるフィールドを取得します。
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Only Id is numeric; index 1 yields default(Number).
            switch (index)
            {
                case 0:
                    return this.Id;

                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// フィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            // Index 1 takes a BoostCategoryMaster[] or null; an unknown index is ignored.
            switch (index)
            {
                case 0:
                    this.Id = (System.Int32)value;
                    break;
                case 1:
                    this.BoostCategoryMasters = (Belsavio.DataModels.BoostCategoryMaster[])value;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 数値を使ってフィールドを設定します。
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Only Id can be set from a Number.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region IDependentDataModel メンバ

        /// <summary>
        /// Stores the repository and hands it to BoostCategoryMasters when present.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // If the array is replaced later through Set, SetRepository must run again for the new
            // array to receive the repository.
            if (this.BoostCategoryMasters != null)
                this.BoostCategoryMasters.SetRepository(repository);
        }
        #endregion

    }
}
