/*
 * Models a valiant template trigger condition: a required template id and an optional flag for
 * whether it is the first valiant. The static constructor registers exists, template_id and
 * is_first_valiant at indices 0 to 2, and the Get and Set switches follow that order. Instances
 * built for deserialization through New start with TemplateId 0 and IsFirstValiant null until Set
 * fills them.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.ValiantTemplate)]
    public class DramaTriggerConditionValiantTemplate : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.ValiantTemplate;

        public int TemplateId { get; set; }

        /// <summary>
        /// Three states: true, false, or null when no value is set.
        /// </summary>
        public bool? IsFirstValiant { get; set; }

        public DramaTriggerConditionValiantTemplate()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionValiantTemplate(bool exists, int templateId, bool? isFirstValiant)
        {
            Exists = exists;
            TemplateId = templateId;
            IsFirstValiant = isFirstValiant;
        }

        /// <summary>
        /// Copies all three values; the int and the nullable bool carry over by value.
        /// </summary>
        public DramaTriggerConditionValiantTemplate(DramaTriggerConditionValiantTemplate x) : this(x.Exists, x.TemplateId, x.IsFirstValiant)
        {
        }

        static DramaTriggerConditionValiantTemplate()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(int), "template_id", 1),
                new RecordFieldInfo(typeof(bool?), "is_first_valiant", 2),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionValiantTemplate),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionValiantTemplate), fields, 1764224120, New, 3, null));
        }

        private static DramaTriggerConditionValiantTemplate New() => new DramaTriggerConditionValiantTemplate();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return TemplateId;
                case 2: return IsFirstValiant;
                default: return null;
            }
        }

        /// <summary>
        /// Index 2 accepts null, since casting null to bool? gives null; index 1 throws on null or
        /// on any non-int value.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: TemplateId = (int)value; break;
                case 2: IsFirstValiant = (bool?)value; break;
            }
        }
    }
}
