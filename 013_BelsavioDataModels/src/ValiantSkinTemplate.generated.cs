/*
 * Defines the record for one valiant skin: an id, an optional override ValiantTemplate whose
 * non-null values replace the default look, unlock requirements and a start date. The static
 * constructor registers the field schema with TypeRepository. The four index-based accessors read
 * and write the same fields by the positions given there. ValiantTemplateMaster keeps these
 * records in SkinTemplates, and ValiantSkin reads OverrideTemplate from them.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    public partial class ValiantSkinTemplate  : IReleasable, IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        /// <summary>
        /// Exposes the nullable stored flag as a plain bool and treats a missing value as false.
        /// </summary>
        public bool HideIfLocked => HideIfLockedInternal ?? false;
        /// <summary>
        /// This explicit implementation maps IReleasable's release date onto StartDate.
        /// </summary>
        System.DateTimeOffset? IReleasable.ReleaseDate => StartDate;

        //==== fields ====
        /// <summary>
        /// 識別ID
        /// </summary>
        public int Id { get; set; }

        internal string Memo { get; set; }

        public ValiantTemplate OverrideTemplate { get; set; }

        public string RequiredCondition { get; set; }

        public BuyableItemId RequiredItemId { get; set; }

        public System.DateTimeOffset? StartDate { get; set; }

        /// <summary>
        /// Serialized under the name hide_if_locked; HideIfLocked above is its non-null view.
        /// </summary>
        internal bool? HideIfLockedInternal { get; set; }

        //====constructors====
        public ValiantSkinTemplate() { }
        public ValiantSkinTemplate(int id, string memo, ValiantTemplate overrideTemplate, string requiredCondition, BuyableItemId requiredItemId, System.DateTimeOffset? startDate, bool? hideIfLockedInternal)
        {
            Id = id;
            Memo = memo;
            OverrideTemplate = overrideTemplate;
            RequiredCondition = requiredCondition;
            RequiredItemId = requiredItemId;
            StartDate = startDate;
            HideIfLockedInternal = hideIfLockedInternal;
        }
        static ValiantSkinTemplate()
        {
            // The field indices here must match the case numbers in Get, Set, GetNumber and
            // SetNumber. The fields flagged true, indices 0 and 6, are exactly the ones the number
            // accessors handle. The registered factory builds an empty instance with the
            // parameterless constructor.
            TypeRepository.Register(typeof(ValiantSkinTemplate), new ComplexTypeInfo(typeof(ValiantSkinTemplate), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(string), "memo", 1, false),
                    new RecordFieldInfo(typeof(ValiantTemplate), "override_template", 2, false),
                    new RecordFieldInfo(typeof(string), "required_condition", 3, false),
                    new RecordFieldInfo(typeof(BuyableItemId), "required_item_id", 4, false),
                    new RecordFieldInfo(typeof(System.DateTimeOffset?), "start_date", 5, false),
                    new RecordFieldInfo(typeof(bool?), "hide_if_locked", 6, true)
                }, recordTypeId: -1529689914, constructor: () => new ValiantSkinTemplate()));
        }

        //====member accessors====
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Memo;
                case 2: return OverrideTemplate;
                case 3: return RequiredCondition;
                case 4: return RequiredItemId;
                case 5: return StartDate;
                case 6: return HideIfLockedInternal;
                // Unknown indices return null, and both Set methods ignore them.
                default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 6: return (bool?)HideIfLockedInternal;
                default: return default;
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // These casts throw when value has another type, and the cast to int also throws
                // on null; the nullable targets accept null.
                case 0: Id = (int)value; break;
                case 1: Memo = (string)value; break;
                case 2: OverrideTemplate = (ValiantTemplate)value; break;
                case 3: RequiredCondition = (string)value; break;
                case 4: RequiredItemId = (BuyableItemId)value; break;
                case 5: StartDate = (System.DateTimeOffset?)value; break;
                case 6: HideIfLockedInternal = (bool?)value; break;
                default: break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 6: HideIfLockedInternal = (bool?)value; break;
                default: break;
            }
        }
        /// <summary>
        /// Converts the numeric Id with ToIdentity to meet the IIdentifiable contract.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
    }// end partial class
}
