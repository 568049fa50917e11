/*
 * Defines plain data records that expose their fields by numeric index through IRecordAccessor and
 * register a matching field list, numbered by the same indices, with TypeRepository from each
 * static constructor. C# runs that constructor once, the first time a class is used, so each
 * type's registration happens then. TransitionAction is an abstract root with four subclasses,
 * each naming its kind through an overridden Discriminator, and New(disc) turns a discriminator
 * back into an empty subclass instance. Value constructors deep-clone nested records and copy
 * incoming sequences into new arrays, and copy constructors route through them. Some records also
 * keep repositories handed to them through IDependent.SetRepository, and one passes them on to its
 * nested records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    /// <summary>
    /// Holds one array of ConditionAbilityNode, stored at field index 0 under the name
    /// "and_conditions"; the index in Get and Set must stay equal to the one registered in the
    /// static constructor.
    /// </summary>
    public class TermCondition : IRecordAccessor {
        /// <summary>
        /// Parameterless factory handed to ComplexTypeInfo, so the registry can build an empty
        /// instance and then fill it through Set.
        /// </summary>
        private static TermCondition New()
        {
            return new TermCondition();
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so changes made through the result are seen
        /// by this instance; every index other than 0 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return AndConditions;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null value clears the property, and a value that is not a ConditionAbilityNode array
        /// throws InvalidCastException; indices other than 0 are ignored without error. The
        /// caller's array is stored as is, with no cloning, unlike the sequence constructor.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    AndConditions = (ConditionAbilityNode[])value;
                    break;
            }
        }
        #region Constructors

        public TermCondition()
        {
        }

        /// <summary>
        /// Each node is deep-cloned into a new array, so later changes to the source nodes do not
        /// reach this instance; a null sequence leaves AndConditions null rather than empty.
        /// </summary>
        public TermCondition(
            System.Collections.Generic.IEnumerable<Belsavio.DataModels.ConditionAbilityNode> andConditions
            )
        {
            if (andConditions != null)
                AndConditions = andConditions.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Chains to the sequence constructor, so the copy gets its own array of cloned nodes; x
        /// must not be null, because x.AndConditions is read before this body runs.
        /// </summary>
        public TermCondition(TermCondition x)
            : this(x.AndConditions)
        {
        }
        #endregion

        /// <summary>
        /// Registers "and_conditions" at index 0 with New as the factory; adding a field means
        /// adding it here, in Get and Set, and in the constructors, all with the same index.
        /// </summary>
        static TermCondition() { 
            TypeRepository.Register(
                typeof(TermCondition),
                new ComplexTypeInfo(
                    typeof(TermCondition),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(Belsavio.DataModels.ConditionAbilityNode[]), "and_conditions", 0),
                    },
                    -1037117430,
                    New));
        }

        public Belsavio.DataModels.ConditionAbilityNode[] AndConditions { get; set; }
    }

    /// <summary>
    /// Abstract root of the transition actions; the concrete kind is carried by Discriminator,
    /// which each of the four subclasses overrides.
    /// </summary>
    public abstract class TransitionAction : IRecordAccessor {
        /// <summary>
        /// Maps a discriminator to a new, empty subclass instance. Page, Help, OpenUrl and
        /// AnnouncementDetail each get their own class; any other value, including the
        /// (TransitionActionType)0 that the base Discriminator returns, falls through to a
        /// TransitionActionPage, so this method does not return null.
        /// </summary>
        public static TransitionAction New(TransitionActionType disc)
        {
            switch(disc) {
                case TransitionActionType.Page:
                    return new TransitionActionPage();
                case TransitionActionType.Help:
                    return new TransitionActionHelp();
                case TransitionActionType.OpenUrl:
                    return new TransitionActionOpenUrl();
                case TransitionActionType.AnnouncementDetail:
                    return new TransitionActionAnnouncementDetail();
            }
            return new TransitionActionPage();
        }

        private static TransitionAction New()
        {
            return null;
        }

        /// <summary>
        /// The enum's zero value; each subclass replaces it with its own kind, and passing this
        /// zero back to New(disc) yields a TransitionActionPage.
        /// </summary>
        public virtual TransitionActionType Discriminator { get { return (TransitionActionType)(0); } }

        /// <summary>
        /// The base has no fields, so this returns null for every index. Each subclass lists
        /// IRecordAccessor again with its own explicit Get, so an interface call on a subclass
        /// instance reaches the subclass version, not this one.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                default:
                    return null;
            }
        }

        /// <summary>
        /// Accepts no index and changes nothing; as with Get, subclass instances use their own
        /// re-implementation when called through the interface.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
            }
        }
        #region Constructors

        public TransitionAction()
        {
        }

        /// <summary>
        /// There is no state to copy; the subclass copy constructors chain to their own value
        /// constructors, which reach this class only through the implicit parameterless base call.
        /// </summary>
        public TransitionAction(TransitionAction x)
        {
        }
        #endregion

        /// <summary>
        /// Registers the base with no fields and lists the four subclasses, each of which registers
        /// its own field in its own static constructor. A new kind needs an entry in this list, a
        /// case in New(disc), and a subclass with its own Discriminator override and registration.
        /// </summary>
        static TransitionAction() { 
            Type type;

            type = typeof(TransitionAction);
            TypeRepository.Register(type,
                new MergedBaseTypeInfo(
                    typeof(TransitionAction),
                    new RecordFieldInfo[0],
                    188033852,
                    new[] {
                        typeof(TransitionActionPage),
                        typeof(TransitionActionHelp),
                        typeof(TransitionActionOpenUrl),
                        typeof(TransitionActionAnnouncementDetail),
                    }, null));
        }
    }

    /// <summary>
    /// Transition action that carries one announcement id as an int at field index 0.
    /// </summary>
    public class TransitionActionAnnouncementDetail : TransitionAction, IRecordAccessor {
        private static TransitionActionAnnouncementDetail New()
        {
            return new TransitionActionAnnouncementDetail();
        }

        /// <summary>
        /// Returns the id boxed as an int for index 0 and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return AnnouncementId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unboxing needs the exact type: a boxed long such as 5L throws InvalidCastException and
        /// null throws NullReferenceException, while indices other than 0 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    AnnouncementId = (int)value;
                    break;
            }
        }
        #region Constructors

        public TransitionActionAnnouncementDetail()
        {
        }

        public TransitionActionAnnouncementDetail(
            int announcementId
            )
        {
            AnnouncementId = announcementId;
        }

        /// <summary>
        /// Copies the single int; x must not be null.
        /// </summary>
        public TransitionActionAnnouncementDetail(TransitionActionAnnouncementDetail x)
            : this(x.AnnouncementId)
        {
        }
        #endregion

        /// <summary>
        /// Must match the case that builds this class in TransitionAction.New(disc), so an instance
        /// and its discriminator map back to the same type.
        /// </summary>
        public override TransitionActionType Discriminator { get { return (TransitionActionType.AnnouncementDetail); } }

        /// <summary>
        /// Registered with the trailing number 4; across the four subclasses the numbers run Page
        /// 1, Help 2, OpenUrl 3, AnnouncementDetail 4, the same order as the cases in New(disc).
        /// </summary>
        static TransitionActionAnnouncementDetail() { 
            TypeRepository.Register(
                typeof(TransitionActionAnnouncementDetail),
                new MergedChildTypeInfo(
                    typeof(TransitionActionAnnouncementDetail),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "announcement_id", 0),
                    },
                    1596437413,
                    New,
                    4));
        }

        public int AnnouncementId { get; set; }
    }

    /// <summary>
    /// Transition action that carries one help id as an int at field index 0.
    /// </summary>
    public class TransitionActionHelp : TransitionAction, IRecordAccessor {
        private static TransitionActionHelp New()
        {
            return new TransitionActionHelp();
        }

        /// <summary>
        /// Returns the id boxed as an int for index 0 and null otherwise.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return HelpId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same unboxing rule as the other int fields: only a boxed int is accepted, and any other
        /// index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    HelpId = (int)value;
                    break;
            }
        }
        #region Constructors

        public TransitionActionHelp()
        {
        }

        public TransitionActionHelp(
            int helpId
            )
        {
            HelpId = helpId;
        }

        public TransitionActionHelp(TransitionActionHelp x)
            : this(x.HelpId)
        {
        }
        #endregion

        /// <summary>
        /// Must agree with the Help case in TransitionAction.New(disc).
        /// </summary>
        public override TransitionActionType Discriminator { get { return (TransitionActionType.Help); } }

        /// <summary>
        /// Registered with the trailing number 2, next to "help_id" at index 0.
        /// </summary>
        static TransitionActionHelp() { 
            TypeRepository.Register(
                typeof(TransitionActionHelp),
                new MergedChildTypeInfo(
                    typeof(TransitionActionHelp),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "help_id", 0),
                    },
                    1617153543,
                    New,
                    2));
        }

        public int HelpId { get; set; }
    }

    /// <summary>
    /// Transition action that carries one URL string at field index 0.
    /// </summary>
    public class TransitionActionOpenUrl : TransitionAction, IRecordAccessor {
        private static TransitionActionOpenUrl New()
        {
            return new TransitionActionOpenUrl();
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return Url;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null value is accepted and clears Url; a non-string value throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    Url = (string)value;
                    break;
            }
        }
        #region Constructors

        public TransitionActionOpenUrl()
        {
        }

        /// <summary>
        /// The string is stored unchanged; the constructor does not check it for null or form.
        /// </summary>
        public TransitionActionOpenUrl(
            string url
            )
        {
            Url = url;
        }

        public TransitionActionOpenUrl(TransitionActionOpenUrl x)
            : this(x.Url)
        {
        }
        #endregion

        /// <summary>
        /// Must agree with the OpenUrl case in TransitionAction.New(disc).
        /// </summary>
        public override TransitionActionType Discriminator { get { return (TransitionActionType.OpenUrl); } }

        /// <summary>
        /// Registered with the trailing number 3, next to "url" at index 0.
        /// </summary>
        static TransitionActionOpenUrl() { 
            TypeRepository.Register(
                typeof(TransitionActionOpenUrl),
                new MergedChildTypeInfo(
                    typeof(TransitionActionOpenUrl),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(string), "url", 0),
                    },
                    -1794238277,
                    New,
                    3));
        }

        public string Url { get; set; }
    }

    /// <summary>
    /// Transition action that carries a page group name at field index 0; it is also the class
    /// New(disc) falls back to for unknown discriminators.
    /// </summary>
    public class TransitionActionPage : TransitionAction, IRecordAccessor {
        private static TransitionActionPage New()
        {
            return new TransitionActionPage();
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return PageGroupName;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null is accepted and clears PageGroupName; a non-string value throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    PageGroupName = (string)value;
                    break;
            }
        }
        #region Constructors

        public TransitionActionPage()
        {
        }

        public TransitionActionPage(
            string pageGroupName
            )
        {
            PageGroupName = pageGroupName;
        }

        public TransitionActionPage(TransitionActionPage x)
            : this(x.PageGroupName)
        {
        }
        #endregion

        /// <summary>
        /// Must agree with the Page case in TransitionAction.New(disc), which also serves every
        /// unmatched discriminator.
        /// </summary>
        public override TransitionActionType Discriminator { get { return (TransitionActionType.Page); } }

        /// <summary>
        /// Registered with the trailing number 1, next to "page_group_name" at index 0.
        /// </summary>
        static TransitionActionPage() { 
            TypeRepository.Register(
                typeof(TransitionActionPage),
                new MergedChildTypeInfo(
                    typeof(TransitionActionPage),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(string), "page_group_name", 0),
                    },
                    -1237513715,
                    New,
                    1));
        }

        public string PageGroupName { get; set; }
    }

    /// <summary>
    /// Record of two ints, Id at index 0 and BoostRate at index 1, that also exposes Id as an
    /// Identity through IIdentifiable.
    /// </summary>
    public class TroopsSuiteBoostMaster : IRecordAccessor, IIdentifiable {
        private static TroopsSuiteBoostMaster New()
        {
            return new TroopsSuiteBoostMaster();
        }

        /// <summary>
        /// Returns the ints boxed, Id for 0 and BoostRate for 1, and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return Id;
                case 1:
                    return BoostRate;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each case unboxes to int, so a boxed value of another numeric type throws
        /// InvalidCastException; indices beyond 1 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    BoostRate = (int)value;
                    break;
            }
        }
        #region Constructors

        public TroopsSuiteBoostMaster()
        {
        }

        public TroopsSuiteBoostMaster(
            int id,
            int boostRate
            )
        {
            Id = id;
            BoostRate = boostRate;
        }

        /// <summary>
        /// Copies both ints; x must not be null.
        /// </summary>
        public TroopsSuiteBoostMaster(TroopsSuiteBoostMaster x)
            : this(x.Id, x.BoostRate)
        {
        }
        #endregion

        static TroopsSuiteBoostMaster() { 
            TypeRepository.Register(
                typeof(TroopsSuiteBoostMaster),
                new ComplexTypeInfo(
                    typeof(TroopsSuiteBoostMaster),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(int), "boost_rate", 1),
                    },
                    1392305241,
                    New));
        }

        public int Id { get; set; }

        public int BoostRate { get; set; }

        /// <summary>
        /// Visible only through IIdentifiable; it converts the current Id on each read, so the two
        /// views of Id always agree.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)(Id); } }
    }

    /// <summary>
    /// 未知の例外
    /// </summary>
    public class UnexpectedExceptionLogItem : IRecordAccessor {
        /// <summary>
        /// Parameterless factory registered with ComplexTypeInfo below.
        /// </summary>
        private static UnexpectedExceptionLogItem New()
        {
            return new UnexpectedExceptionLogItem();
        }

        /// <summary>
        /// The cases follow the registered indices 0 to 6, from date to message; value-typed fields
        /// come back boxed.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return Date;
                case 1:
                    return TimeZoneStandardName;
                case 2:
                    return TimeZoneOffsetMinutes;
                case 3:
                    return PageStack;
                case 4:
                    return LanguageCode;
                case 5:
                    return ErrorTitle;
                case 6:
                    return Message;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each cast needs the exact type: index 0 takes a boxed DateTimeOffset, so a DateTime
        /// fails, and index 2 takes a boxed double, so an offset of 540 must arrive as 540.0
        /// because a boxed int throws InvalidCastException. Null is accepted only by the string and
        /// string array fields.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    Date = (DateTimeOffset)value;
                    break;
                case 1:
                    TimeZoneStandardName = (string)value;
                    break;
                case 2:
                    TimeZoneOffsetMinutes = (double)value;
                    break;
                case 3:
                    PageStack = (string[])value;
                    break;
                case 4:
                    LanguageCode = (string)value;
                    break;
                case 5:
                    ErrorTitle = (string)value;
                    break;
                case 6:
                    Message = (string)value;
                    break;
            }
        }
        #region Constructors

        public UnexpectedExceptionLogItem()
        {
        }

        /// <summary>
        /// The page stack is copied into a new array, so later changes to the caller's collection
        /// do not show here, and a null sequence leaves PageStack null; all other values are
        /// assigned directly.
        /// </summary>
        public UnexpectedExceptionLogItem(
            System.DateTimeOffset date,
            string timeZoneStandardName,
            double timeZoneOffsetMinutes,
            System.Collections.Generic.IEnumerable<string> pageStack,
            string languageCode,
            string errorTitle,
            string message
            )
        {
            Date = date;
            TimeZoneStandardName = timeZoneStandardName;
            TimeZoneOffsetMinutes = timeZoneOffsetMinutes;
            if (pageStack != null)
                PageStack = pageStack.ToArray();
            LanguageCode = languageCode;
            ErrorTitle = errorTitle;
            Message = message;
        }

        /// <summary>
        /// The copy gets its own PageStack array holding the same strings; x must not be null.
        /// </summary>
        public UnexpectedExceptionLogItem(UnexpectedExceptionLogItem x)
            : this(x.Date, x.TimeZoneStandardName, x.TimeZoneOffsetMinutes, x.PageStack, x.LanguageCode, x.ErrorTitle, x.Message)
        {
        }
        #endregion

        /// <summary>
        /// Field names and indices must stay in step with Get, Set and the seven-argument
        /// constructor.
        /// </summary>
        static UnexpectedExceptionLogItem() { 
            TypeRepository.Register(
                typeof(UnexpectedExceptionLogItem),
                new ComplexTypeInfo(
                    typeof(UnexpectedExceptionLogItem),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 0),
                        new RecordFieldInfo(typeof(string), "time_zone_standard_name", 1),
                        new RecordFieldInfo(typeof(double), "time_zone_offset_minutes", 2),
                        new RecordFieldInfo(typeof(string[]), "page_stack", 3),
                        new RecordFieldInfo(typeof(string), "language_code", 4),
                        new RecordFieldInfo(typeof(string), "error_title", 5),
                        new RecordFieldInfo(typeof(string), "message", 6),
                    },
                    -891379512,
                    New));
        }

        public System.DateTimeOffset Date { get; set; }

        public string TimeZoneStandardName { get; set; }

        public double TimeZoneOffsetMinutes { get; set; }

        public string[] PageStack { get; set; }

        public string LanguageCode { get; set; }

        public string ErrorTitle { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// 都市ウォーカーグループテーブル
    /// </summary>
    public class UniqueCityWalkerGroupProbabilityMaster : IRecordAccessor, IIdentifiable {
        /// <summary>
        /// Record of three ints: Id at index 0, Probability at 1 and MessageProbability at 2.
        /// </summary>
        private static UniqueCityWalkerGroupProbabilityMaster New()
        {
            return new UniqueCityWalkerGroupProbabilityMaster();
        }

        /// <summary>
        /// Returns the three ints boxed by index and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return Id;
                case 1:
                    return Probability;
                case 2:
                    return MessageProbability;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only boxed ints are accepted for indices 0 to 2; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Probability = (int)value;
                    break;
                case 2:
                    MessageProbability = (int)value;
                    break;
            }
        }
        #region Constructors

        public UniqueCityWalkerGroupProbabilityMaster()
        {
        }

        public UniqueCityWalkerGroupProbabilityMaster(
            int id,
            int probability,
            int messageProbability
            )
        {
            Id = id;
            Probability = probability;
            MessageProbability = messageProbability;
        }

        /// <summary>
        /// Copies the three ints; x must not be null.
        /// </summary>
        public UniqueCityWalkerGroupProbabilityMaster(UniqueCityWalkerGroupProbabilityMaster x)
            : this(x.Id, x.Probability, x.MessageProbability)
        {
        }
        #endregion

        static UniqueCityWalkerGroupProbabilityMaster() { 
            TypeRepository.Register(
                typeof(UniqueCityWalkerGroupProbabilityMaster),
                new ComplexTypeInfo(
                    typeof(UniqueCityWalkerGroupProbabilityMaster),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(int), "probability", 1),
                        new RecordFieldInfo(typeof(int), "message_probability", 2),
                    },
                    1746261974,
                    New));
        }

        public int Id { get; set; }

        public int Probability { get; set; }

        public int MessageProbability { get; set; }

        /// <summary>
        /// Converts the int Id to Identity on each read, so it follows any later change to Id.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)(Id); } }
    }

    /// <summary>
    /// 共通アライアンス設定
    /// </summary>
    public class UniversalAllianceMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository> {
        /// <summary>
        /// Record of alliance settings with two nested arrays; it also keeps the MasterRepository
        /// handed to it through IDependent.
        /// </summary>
        private static UniversalAllianceMaster New()
        {
            return new UniversalAllianceMaster();
        }

        /// <summary>
        /// The arrays are returned as stored, not copied, so changes to their elements affect this
        /// instance.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return Id;
                case 1:
                    return MaxSupportCount;
                case 2:
                    return ResetTimes;
                case 3:
                    return AuthorityMasters;
                case 4:
                    return StrongholdGradeForCreation;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Arrays set here are stored by reference without the deep cloning the value constructor
        /// does; a wrong element type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    MaxSupportCount = (int)value;
                    break;
                case 2:
                    ResetTimes = (TimeOfDay[])value;
                    break;
                case 3:
                    AuthorityMasters = (AllianceAuthorityMaster[])value;
                    break;
                case 4:
                    StrongholdGradeForCreation = (int)value;
                    break;
            }
        }
        #region Constructors

        public UniversalAllianceMaster()
        {
        }

        /// <summary>
        /// Every TimeOfDay and AllianceAuthorityMaster is deep-cloned into a new array, so the new
        /// instance shares no elements with the source; a null sequence leaves that array null.
        /// </summary>
        public UniversalAllianceMaster(
            int id,
            int maxSupportCount,
            System.Collections.Generic.IEnumerable<Belsavio.DataModels.TimeOfDay> resetTimes,
            System.Collections.Generic.IEnumerable<Belsavio.DataModels.AllianceAuthorityMaster> authorityMasters,
            int strongholdGradeForCreation
            )
        {
            Id = id;
            MaxSupportCount = maxSupportCount;
            if (resetTimes != null)
                ResetTimes = resetTimes.Select(a => a.DeepClone()).ToArray();
            if (authorityMasters != null)
                AuthorityMasters = authorityMasters.Select(a => a.DeepClone()).ToArray();
            StrongholdGradeForCreation = strongholdGradeForCreation;
        }

        /// <summary>
        /// Copies the five fields through the value constructor, but not _masters, which stays null
        /// on the copy until SetRepository is called on it.
        /// </summary>
        public UniversalAllianceMaster(UniversalAllianceMaster x)
            : this(x.Id, x.MaxSupportCount, x.ResetTimes, x.AuthorityMasters, x.StrongholdGradeForCreation)
        {
        }
        #endregion

        static UniversalAllianceMaster() { 
            TypeRepository.Register(
                typeof(UniversalAllianceMaster),
                new ComplexTypeInfo(
                    typeof(UniversalAllianceMaster),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(int), "max_support_count", 1),
                        new RecordFieldInfo(typeof(Belsavio.DataModels.TimeOfDay[]), "reset_times", 2),
                        new RecordFieldInfo(typeof(Belsavio.DataModels.AllianceAuthorityMaster[]), "authority_masters", 3),
                        new RecordFieldInfo(typeof(int), "stronghold_grade_for_creation", 4),
                    },
                    936013970,
                    New));
        }
        /// <summary>
        /// Holds the repository passed to SetRepository and is null until then; it is protected, so
        /// subclasses can reach it.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }

        public int MaxSupportCount { get; set; }

        public Belsavio.DataModels.TimeOfDay[] ResetTimes { get; set; }

        public Belsavio.DataModels.AllianceAuthorityMaster[] AuthorityMasters { get; set; }

        public int StrongholdGradeForCreation { get; set; }

        Identity IIdentifiable.Id { get { return (Identity)(Id); } }

        /// <summary>
        /// Only stores the repository; unlike UserAndValiantOutline, it does not pass it on to the
        /// elements of ResetTimes or AuthorityMasters.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }

    /// <summary>
    /// UpdateSchedule subclass for the RankingEvent kind; StartDate is not declared in this class,
    /// so it comes from UpdateSchedule.
    /// </summary>
    public class UpdateScheduleRankingEvent : UpdateSchedule, IRecordAccessor {
        private static UpdateScheduleRankingEvent New()
        {
            return new UpdateScheduleRankingEvent();
        }

        /// <summary>
        /// Returns StartDate boxed for index 0 and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return StartDate;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Needs a boxed DateTimeOffset; a DateTime or null throws, and indices other than 0 are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    StartDate = (DateTimeOffset)value;
                    break;
            }
        }
        #region Constructors

        public UpdateScheduleRankingEvent()
        {
        }

        public UpdateScheduleRankingEvent(
            System.DateTimeOffset startDate
            )
        {
            StartDate = startDate;
        }

        public UpdateScheduleRankingEvent(UpdateScheduleRankingEvent x)
            : this(x.StartDate)
        {
        }
        #endregion

        /// <summary>
        /// Reports RankingEvent to code that dispatches on UpdateSchedule.Discriminator.
        /// </summary>
        public override UpdateScheduleType Discriminator { get { return (UpdateScheduleType.RankingEvent); } }

        /// <summary>
        /// Registered with the trailing number 1, a number TransitionActionPage also uses under a
        /// different base type.
        /// </summary>
        static UpdateScheduleRankingEvent() { 
            TypeRepository.Register(
                typeof(UpdateScheduleRankingEvent),
                new MergedChildTypeInfo(
                    typeof(UpdateScheduleRankingEvent),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(System.DateTimeOffset), "start_date", 0),
                    },
                    1596417652,
                    New,
                    1));
        }

    }

    /// <summary>
    /// ユーザ自身の実績。
    /// </summary>
    public class UserAchievement : IRecordAccessor {
        /// <summary>
        /// Record of an Achievement plus two leaderboard id strings, at indices 0 to 2.
        /// </summary>
        private static UserAchievement New()
        {
            return new UserAchievement();
        }

        /// <summary>
        /// Returns the nested Achievement by reference, so changes through it affect this instance.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return Achievement;
                case 1:
                    return GameCenterLeaderBoardId;
                case 2:
                    return GooglePlayGamesLeaderBoardId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The Achievement is stored as given, without the clone the constructor makes; a value of
        /// the wrong type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    Achievement = (Belsavio.DataModels.Achievement)value;
                    break;
                case 1:
                    GameCenterLeaderBoardId = (string)value;
                    break;
                case 2:
                    GooglePlayGamesLeaderBoardId = (string)value;
                    break;
            }
        }
        #region Constructors

        public UserAchievement()
        {
        }

        /// <summary>
        /// The achievement is deep-cloned when present, and a null one leaves the property null;
        /// the two id strings are stored unchanged.
        /// </summary>
        public UserAchievement(
            Belsavio.DataModels.Achievement achievement,
            string gameCenterLeaderBoardId,
            string googlePlayGamesLeaderBoardId
            )
        {
            if (achievement != null)
                Achievement = achievement.DeepClone();
            GameCenterLeaderBoardId = gameCenterLeaderBoardId;
            GooglePlayGamesLeaderBoardId = googlePlayGamesLeaderBoardId;
        }

        /// <summary>
        /// The copy receives its own clone of Achievement; x must not be null.
        /// </summary>
        public UserAchievement(UserAchievement x)
            : this(x.Achievement, x.GameCenterLeaderBoardId, x.GooglePlayGamesLeaderBoardId)
        {
        }
        #endregion

        static UserAchievement() { 
            TypeRepository.Register(
                typeof(UserAchievement),
                new ComplexTypeInfo(
                    typeof(UserAchievement),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(Belsavio.DataModels.Achievement), "achievement", 0),
                        new RecordFieldInfo(typeof(string), "game_center_leader_board_id", 1),
                        new RecordFieldInfo(typeof(string), "google_play_games_leader_board_id", 2),
                    },
                    -1035993717,
                    New));
        }

        public Belsavio.DataModels.Achievement Achievement { get; set; }

        public string GameCenterLeaderBoardId { get; set; }

        public string GooglePlayGamesLeaderBoardId { get; set; }
    }

    /// <summary>
    /// Pairs a UserOutline with a ValiantOutline and keeps a MasterRepository and a SyncRepository,
    /// passing each one on to both outlines.
    /// </summary>
    public class UserAndValiantOutline : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository> {
        private static UserAndValiantOutline New()
        {
            return new UserAndValiantOutline();
        }

        /// <summary>
        /// Returns the outline objects themselves, not clones.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index) {
                case 0:
                    return UserOutline;
                case 1:
                    return ValiantOutline;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Outlines set here are stored by reference; an outline assigned after SetRepository does
        /// not receive a repository until SetRepository is called again.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index) {
                case 0:
                    UserOutline = (UserOutline)value;
                    break;
                case 1:
                    ValiantOutline = (ValiantOutline)value;
                    break;
            }
        }
        #region Constructors

        public UserAndValiantOutline()
        {
        }

        /// <summary>
        /// Each outline is deep-cloned when present; a null argument leaves that property null.
        /// </summary>
        public UserAndValiantOutline(
            Belsavio.DataModels.UserOutline userOutline,
            Belsavio.DataModels.ValiantOutline valiantOutline
            )
        {
            if (userOutline != null)
                UserOutline = userOutline.DeepClone();
            if (valiantOutline != null)
                ValiantOutline = valiantOutline.DeepClone();
        }

        /// <summary>
        /// Clones both outlines through the value constructor, but neither repository; the copy
        /// needs its own SetRepository calls.
        /// </summary>
        public UserAndValiantOutline(UserAndValiantOutline x)
            : this(x.UserOutline, x.ValiantOutline)
        {
        }
        #endregion

        static UserAndValiantOutline() { 
            TypeRepository.Register(
                typeof(UserAndValiantOutline),
                new ComplexTypeInfo(
                    typeof(UserAndValiantOutline),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(UserOutline), "user_outline", 0),
                        new RecordFieldInfo(typeof(ValiantOutline), "valiant_outline", 1),
                    },
                    -1329765060,
                    New));
        }
        /// <summary>
        /// Set by the MasterRepository overload of SetRepository and null until then.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Set by the SyncRepository overload of SetRepository and null until then.
        /// </summary>
        protected SyncRepository _inventories;

        public UserOutline UserOutline { get; set; }

        public ValiantOutline ValiantOutline { get; set; }

        /// <summary>
        /// Stores the repository, then forwards it to each non-null outline through an extension
        /// method taking object; if ValiantOutline is null, only UserOutline receives it, so
        /// outlines should be in place before this call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null) ((object)UserOutline).SetRepository(repository);
            if (ValiantOutline != null) ((object)ValiantOutline).SetRepository(repository);
        }

        /// <summary>
        /// Same order as the MasterRepository overload: keep the repository in _inventories, then
        /// hand it to each outline that is present.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) ((object)UserOutline).SetRepository(repository);
            if (ValiantOutline != null) ((object)ValiantOutline).SetRepository(repository);
        }
    }
}
