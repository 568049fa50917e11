/*
 * Describes one template of a valiant: its order, display template, friendship-point level
 * masters, unlock requirements and optional start date. These are laid out as ten indexed fields
 * registered with TypeRepository and reached through the IRecordAccessor switches. The stored
 * story type may be null. StoryType maps null to Normal, and CanSummon is derived from that mapped
 * value.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantTemplateMaster : IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// A null raw value reads as Normal. The enum name is fully qualified because the raw
        /// property has the same name, and inside this class the bare name would bind to the
        /// nullable property.
        /// </summary>
        public ValiantFriendshipPointStoryType StoryType => this.ValiantFriendshipPointStoryType ?? Belsavio.DataModels.ValiantFriendshipPointStoryType.Normal;
        /// <summary>
        /// This is true only for Normal, which includes templates whose raw story type is null; any
        /// other story type makes it false.
        /// </summary>
        public bool CanSummon => StoryType == Belsavio.DataModels.ValiantFriendshipPointStoryType.Normal;

        public int Id { get; set; }
        public int Order { get; set; }
        public ValiantTemplate Template { get; set; }
        public ValiantFriendshipPointLevelMaster[] LevelMasters { get; set; }
        /// <summary>
        /// ValiantMaster.InitialTemplateMasters selects templates by this flag.
        /// </summary>
        public bool IsInitialTemplate { get; set; }
        public bool? HideIfLocked { get; set; }
        public string RequiredCondition { get; set; }
        public BuyableItemId RequiredItemId { get; set; }
        /// <summary>
        /// This is the raw serialized value, kept internal so that callers read StoryType instead.
        /// The this. prefix on later uses selects this property rather than the enum type.
        /// </summary>
        internal ValiantFriendshipPointStoryType? ValiantFriendshipPointStoryType { get; set; }
        public DateTimeOffset? StartDate { get; set; }

        public ValiantTemplateMaster()
        {
        }

        /// <summary>
        /// Template, LevelMasters and RequiredItemId are passed through DeepClone when non-null.
        /// The other arguments are stored as given, and a null levelMasters leaves LevelMasters
        /// null.
        /// </summary>
        public ValiantTemplateMaster(int id, int order, ValiantTemplate template, IEnumerable<ValiantFriendshipPointLevelMaster> levelMasters, bool isInitialTemplate, bool? hideIfLocked, string requiredCondition, BuyableItemId requiredItemId, ValiantFriendshipPointStoryType? valiantFriendshipPointStoryType, DateTimeOffset? startDate)
        {
            Id = id;
            Order = order;
            if (template != null) Template = template.DeepClone();
            if (levelMasters != null) LevelMasters = levelMasters.Select(a => a.DeepClone()).ToArray();
            IsInitialTemplate = isInitialTemplate;
            HideIfLocked = hideIfLocked;
            RequiredCondition = requiredCondition;
            if (requiredItemId != null) RequiredItemId = requiredItemId.DeepClone();
            this.ValiantFriendshipPointStoryType = valiantFriendshipPointStoryType;
            StartDate = startDate;
        }

        /// <summary>
        /// Builds the new template from x's values through the main constructor.
        /// </summary>
        public ValiantTemplateMaster(ValiantTemplateMaster x)
            : this(x.Id, x.Order, x.Template, x.LevelMasters, x.IsInitialTemplate, x.HideIfLocked, x.RequiredCondition, x.RequiredItemId, x.ValiantFriendshipPointStoryType, x.StartDate)
        {
        }

        static ValiantTemplateMaster()
        {
            // Indices 0 to 9 here must stay aligned with both switches below, because the same
            // numbers pair each serialized name with its property.
            TypeRepository.Register(typeof(ValiantTemplateMaster), new ComplexTypeInfo(typeof(ValiantTemplateMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "order", 1),
                new RecordFieldInfo(typeof(ValiantTemplate), "template", 2),
                new RecordFieldInfo(typeof(ValiantFriendshipPointLevelMaster[]), "level_masters", 3),
                new RecordFieldInfo(typeof(bool), "is_initial_template", 4),
                new RecordFieldInfo(typeof(bool?), "hide_if_locked", 5),
                new RecordFieldInfo(typeof(string), "required_condition", 6),
                new RecordFieldInfo(typeof(BuyableItemId), "required_item_id", 7),
                new RecordFieldInfo(typeof(ValiantFriendshipPointStoryType?), "valiant_friendship_point_story_type", 8),
                new RecordFieldInfo(typeof(DateTimeOffset?), "start_date", 9),
            }, 1250785015, New, null));
        }

        private static ValiantTemplateMaster New() => new ValiantTemplateMaster();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Order;
                case 2: return Template;
                case 3: return LevelMasters;
                case 4: return IsInitialTemplate;
                case 5: return HideIfLocked;
                case 6: return RequiredCondition;
                case 7: return RequiredItemId;
                case 8: return this.ValiantFriendshipPointStoryType;
                case 9: return StartDate;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. Indices 5, 8 and 9 accept null through their nullable
        /// casts, while a null for index 0, 1 or 4 fails to unbox.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Order = (int)value; break;
                case 2: Template = (ValiantTemplate)value; break;
                case 3: LevelMasters = (ValiantFriendshipPointLevelMaster[])value; break;
                case 4: IsInitialTemplate = (bool)value; break;
                case 5: HideIfLocked = (bool?)value; break;
                case 6: RequiredCondition = (string)value; break;
                case 7: RequiredItemId = (BuyableItemId)value; break;
                case 8: this.ValiantFriendshipPointStoryType = (ValiantFriendshipPointStoryType?)value; break;
                case 9: StartDate = (DateTimeOffset?)value; break;
            }
        }

        /// <summary>
        /// Exposes the int Id as an Identity by explicit conversion.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)Id;
    }
}
