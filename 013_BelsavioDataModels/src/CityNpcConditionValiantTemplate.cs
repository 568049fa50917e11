/*
 * Checks the current hero's template id against TemplateId in positive or negative form. With
 * Positive true, a hero whose template equals TemplateId is required. With Positive false or null,
 * the condition passes when there is no hero or when the hero's template differs. TemplateId and
 * Positive are registered at indexes 0 and 1. ValiantTemplateMaster looks up TemplateId in the
 * master repository set through SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class CityNpcConditionValiantTemplate : CityNpcCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override bool IsEnough(SyncRepository repository, bool? isRead)
        {
            var hero = repository.Hero.Item;
            // A null Positive is read as false, so an unset flag gives the negative form.
            var positive = Positive ?? false;

            // Example with TemplateId 7 and Positive null: no hero gives true, a hero with
            // template 7 gives false, and template 8 gives true. With Positive true, no hero gives
            // false.
            if (hero == null)
            {
                if (!positive) return true;
            }

            if (hero != null)
            {
                var heroTemplateId = hero.Info.TemplateId;
                if (positive && TemplateId == heroTemplateId) return true;
                if (!positive && TemplateId != heroTemplateId) return true;
            }

            // Reached only when the hero check fails, or when Positive is true and there is no
            // hero.
            return false;
        }

        public override CityNpcConditionType Discriminator => CityNpcConditionType.ValiantTemplate;
        
        public int TemplateId { get; set; }
        
        public bool? Positive { get; set; }
        
        public CityNpcConditionValiantTemplate()
        {}

        public CityNpcConditionValiantTemplate(int templateId, bool? positive)
        {
            TemplateId = templateId;
            Positive = positive;
        }

        static CityNpcConditionValiantTemplate()
        {
            TypeRepository.Register(typeof(CityNpcConditionValiantTemplate),
                new MergedChildTypeInfo(
                    typeof(CityNpcConditionValiantTemplate),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "template_id", 0),
                        new RecordFieldInfo(typeof(bool?), "positive", 1),
                    },
                    2423114304ul, () => new CityNpcConditionValiantTemplate(), optionalFieldStartIndex: 4));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return TemplateId;
                case 1: return Positive;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return TemplateId;
                // Positive is nullable, and the value passes through to Number as is, with no
                // substitute for null.
                case 1: return Positive;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: TemplateId = (int)value; break;
                case 1: Positive = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: TemplateId = (int)value; break;
                case 1: Positive = (bool?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// The template is fetched on every access and needs the master repository to be set first.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(TemplateId);
    }
}
