/*
 * Describes one valiant in the master data: its default template, skin templates, friendship level
 * masters, unlock and release settings, and whether it can be summoned. CreateValiantSkin turns an
 * optional skin id into an IValiantTemplate. That result is either the default template itself or
 * a ValiantSkin that layers the matching skin's override over it. The static constructor registers
 * the field schema, and the index accessors follow its positions. SetRepository passes the master
 * repository to this record and to its level masters.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    public partial class ValiantTemplateMaster  : IReleasable, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// A sub-story valiant can never be summoned; every other valiant can.
        /// </summary>
        public bool CanSummon => !IsSubStoryValiant;
        /// <summary>
        /// Reads through DefaultTemplate, so it throws NullReferenceException if no template is
        /// set.
        /// </summary>
        public string DefaultName => DefaultTemplate.DefaultName;
        System.DateTimeOffset? IReleasable.ReleaseDate => StartDate;

        /// <summary>
        /// A null id returns DefaultTemplate unchanged. Any other id returns a ValiantSkin even
        /// when no skin matches. In that case GetSkinTemplate returns null and every ValiantSkin
        /// property falls back, so id 9 with skins {3, 5} looks like the default.
        /// </summary>
        public IValiantTemplate CreateValiantSkin(int? id) =>
            id == null ? (IValiantTemplate)DefaultTemplate : new ValiantSkin(DefaultTemplate, GetSkinTemplate(id.Value));

        /// <summary>
        /// Returns the first skin with that id, or null when SkinTemplates is null or has no match.
        /// A later entry with a duplicate id is never found.
        /// </summary>
        public ValiantSkinTemplate GetSkinTemplate(int id) =>
            SkinTemplates?.FirstOrDefault(x => x.Id == id);

        //==== fields ====
        public int Id { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Serialized under the name template.
        /// </summary>
        public ValiantTemplate DefaultTemplate { get; set; }

        public ValiantSkinTemplate[] SkinTemplates { get; set; }

        public ValiantFriendshipPointLevelMaster[] LevelMasters { get; set; }

        public bool IsInitialTemplate { get; set; }

        /// <summary>
        /// Kept as bool? on the master, unlike ValiantSkinTemplate, which maps a null to false.
        /// </summary>
        public bool? HideIfLocked { get; set; }

        public string RequiredCondition { get; set; }

        public BuyableItemId RequiredItemId { get; set; }

        public ValiantFriendshipPointStoryGroupType StoryGroupType { get; set; }

        public bool IsSubStoryValiant { get; set; }

        public System.DateTimeOffset? StartDate { get; set; }

        //====constructors====
        public ValiantTemplateMaster() { }
        /// <summary>
        /// Assigns the fields as given without checks; a null defaultTemplate makes DefaultName
        /// throw.
        /// </summary>
        public ValiantTemplateMaster(int id, int order, ValiantTemplate defaultTemplate, ValiantSkinTemplate[] skinTemplates, ValiantFriendshipPointLevelMaster[] levelMasters, bool isInitialTemplate, bool? hideIfLocked, string requiredCondition, BuyableItemId requiredItemId, ValiantFriendshipPointStoryGroupType storyGroupType, bool isSubStoryValiant, System.DateTimeOffset? startDate)
        {
            Id = id;
            Order = order;
            DefaultTemplate = defaultTemplate;
            SkinTemplates = skinTemplates;
            LevelMasters = levelMasters;
            IsInitialTemplate = isInitialTemplate;
            HideIfLocked = hideIfLocked;
            RequiredCondition = requiredCondition;
            RequiredItemId = requiredItemId;
            StoryGroupType = storyGroupType;
            IsSubStoryValiant = isSubStoryValiant;
            StartDate = startDate;
        }
        static ValiantTemplateMaster()
        {
            // Positions 0 through 11 must match the case numbers in all four accessors below. The
            // fields flagged true are the ones GetNumber and SetNumber handle.
            TypeRepository.Register(typeof(ValiantTemplateMaster), new ComplexTypeInfo(typeof(ValiantTemplateMaster), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(int), "order", 1, true),
                    new RecordFieldInfo(typeof(ValiantTemplate), "template", 2, false),
                    new RecordFieldInfo(typeof(ValiantSkinTemplate[]), "skin_templates", 3, false),
                    new RecordFieldInfo(typeof(ValiantFriendshipPointLevelMaster[]), "level_masters", 4, false),
                    new RecordFieldInfo(typeof(bool), "is_initial_template", 5, true),
                    new RecordFieldInfo(typeof(bool?), "hide_if_locked", 6, true),
                    new RecordFieldInfo(typeof(string), "required_condition", 7, false),
                    new RecordFieldInfo(typeof(BuyableItemId), "required_item_id", 8, false),
                    new RecordFieldInfo(typeof(ValiantFriendshipPointStoryGroupType), "story_group_type", 9, true),
                    new RecordFieldInfo(typeof(bool), "is_sub_story_valiant", 10, true),
                    new RecordFieldInfo(typeof(System.DateTimeOffset?), "start_date", 11, false)
                }, recordTypeId: 1796632041, constructor: () => new ValiantTemplateMaster()));
        }

        //====member accessors====
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Order;
                case 2: return DefaultTemplate;
                case 3: return SkinTemplates;
                case 4: return LevelMasters;
                case 5: return IsInitialTemplate;
                case 6: return HideIfLocked;
                case 7: return RequiredCondition;
                case 8: return RequiredItemId;
                case 9: return StoryGroupType;
                case 10: return IsSubStoryValiant;
                case 11: return StartDate;
                // Unknown indices return null here, and GetNumber returns the default Number for
                // them.
                default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Order;
                case 5: return IsInitialTemplate;
                case 6: return (bool?)HideIfLocked;
                // The enum is passed as its int value, and SetNumber casts it back through int.
                case 9: return (int)StoryGroupType;
                case 10: return IsSubStoryValiant;
                default: return default;
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Casts to non-nullable types throw on null or mismatched values; unknown indices
                // are ignored.
                case 0: Id = (int)value; break;
                case 1: Order = (int)value; break;
                case 2: DefaultTemplate = (ValiantTemplate)value; break;
                case 3: SkinTemplates = (ValiantSkinTemplate[])value; break;
                case 4: LevelMasters = (ValiantFriendshipPointLevelMaster[])value; break;
                case 5: IsInitialTemplate = (bool)value; break;
                case 6: HideIfLocked = (bool?)value; break;
                case 7: RequiredCondition = (string)value; break;
                case 8: RequiredItemId = (BuyableItemId)value; break;
                case 9: StoryGroupType = (ValiantFriendshipPointStoryGroupType)value; break;
                case 10: IsSubStoryValiant = (bool)value; break;
                case 11: StartDate = (System.DateTimeOffset?)value; break;
                default: break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Order = (int)value; break;
                case 5: IsInitialTemplate = (bool)value; break;
                case 6: HideIfLocked = (bool?)value; break;
                case 9: StoryGroupType = (ValiantFriendshipPointStoryGroupType)(int)value; break;
                case 10: IsSubStoryValiant = (bool)value; break;
                default: break;
            }
        }
        /// <summary>
        /// Exposes Id through ToIdentity for IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        //==== dependency ====
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => _masters;
        /// <summary>
        /// Stores the repository and forwards it to LevelMasters when that array is set. If
        /// LevelMasters is null, only this record is linked.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (LevelMasters != null)
                LevelMasters.SetRepository(repository);
        }
    }// end partial class
}
