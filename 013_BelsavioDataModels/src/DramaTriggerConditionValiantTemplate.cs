/*
 * Represents a drama trigger condition on a valiant template: the inherited IsPositive flag, a
 * template id and an optional first-valiant flag, at record indices 0, 1 and 2. Both accessor
 * pairs use the same numbering. ValiantTemplateMaster resolves TemplateId through
 * MasterRepository.GetValiantTemplate on each read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class DramaTriggerConditionValiantTemplate : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.ValiantTemplate;
        public int TemplateId { get; set; }
        /// <summary>
        /// Three-state: null is kept distinct from false, and Set at index 2 accepts a null value
        /// because it unboxes to bool?.
        /// </summary>
        public bool? IsFirstValiant { get; set; }

        public DramaTriggerConditionValiantTemplate()
        {
        }

        public DramaTriggerConditionValiantTemplate(bool isPositive, int templateId, bool? isFirstValiant)
        {
            IsPositive = isPositive;
            TemplateId = templateId;
            IsFirstValiant = isFirstValiant;
        }

        static DramaTriggerConditionValiantTemplate()
        {
            // Runs once, before the class is first used. This field list maps the record name
            // "is_first_valiant" to index 2, and that index must match case 2 in Get, GetNumber,
            // Set and SetNumber.
            TypeRepository.Register(typeof(DramaTriggerConditionValiantTemplate),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionValiantTemplate),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(bool), "exists", 0),
                        new RecordFieldInfo(typeof(int), "template_id", 1),
                        new RecordFieldInfo(typeof(bool?), "is_first_valiant", 2),
                    },
                    698262904,
                    () => new DramaTriggerConditionValiantTemplate(),
                    3
                )
            );
        }

        /// <summary>
        /// Value-typed properties come back boxed. An unset IsFirstValiant boxes to null, and
        /// unknown indices also yield null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
            case 1:
                return TemplateId;
            case 2:
                return IsFirstValiant;
            default:
                return default;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
            case 1:
                return TemplateId;
            case 2:
                return IsFirstValiant;
            default:
                return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
                break;
            case 1:
                TemplateId = (int)value;
                break;
            case 2:
                IsFirstValiant = (bool?)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Converts each Number through the explicit casts that Number provides. Indices outside 0
        /// to 2 are silently ignored, so a bad index leaves the object unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
                break;
            case 1:
                TemplateId = (int)value;
                break;
            case 2:
                IsFirstValiant = (bool?)value;
                break;
            default:
                break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// TemplateId is a plain int, so a record with no template set passes 0 to the lookup.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(TemplateId);
    }
}
