/*
 * Holds a template master id and a list of skin template ids, and exposes both to the
 * serialization layer by field index. It also resolves the matching template master through a
 * repository handed in after construction. The static constructor registers the field layout, and
 * Get and Set read and write by that layout. The number accessors cover only the integer id.
 * SetRepository must run before ValiantTemplateMaster is read, because that property looks the
 * template up through the stored repository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 勇敢マスターID情報
    /// </summary>
    public class ValiantTemplateUnlockInfo : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Stays null until SetRepository assigns it, and nothing else in this class writes it.
        /// </summary>
        protected MasterRepository _masters;

        public int TemplateMasterId { get; set; }

        public int[] SkinTemplateIds { get; set; }

        public ValiantTemplateUnlockInfo()
        {
        }

        public ValiantTemplateUnlockInfo(int templateMasterId, int[] skinTemplateIds)
        {
            TemplateMasterId = templateMasterId;
            SkinTemplateIds = skinTemplateIds;
        }

        static ValiantTemplateUnlockInfo()
        {
            // Registers index 0 as template_master_id and index 1 as skin_template_ids. These
            // indices must match the switch cases in Get and Set. The parameterless constructor
            // serves as the factory, so a new record is filled field by field through Set.
            TypeRepository.Register(typeof(ValiantTemplateUnlockInfo), new ComplexTypeInfo(typeof(ValiantTemplateUnlockInfo), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "template_master_id", 0, true),
                new RecordFieldInfo(typeof(int[]), "skin_template_ids", 1, false)
            }, 948131741, () => new ValiantTemplateUnlockInfo(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return TemplateMasterId;
                case 1:
                    return SkinTemplateIds;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Index 0 is the only numeric field, the same field flagged true in the registration.
            // Any other index yields default(Number).
            if (index == 0)
            {
                return (Number)TemplateMasterId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // This is an unboxing cast, so value must be a boxed int. A boxed long, for
                    // example, throws InvalidCastException.
                    TemplateMasterId = (int)value;
                    break;
                case 1:
                    SkinTemplateIds = (int[])value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
            {
                TemplateMasterId = (int)value;
            }
        }

        /// <summary>
        /// Identity comes from TemplateMasterId alone, so two records with the same id share an
        /// identity.
        /// </summary>
        Identity IIdentifiable.Id => TemplateMasterId.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Reads through the repository stored by SetRepository, so that call has to come first.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(TemplateMasterId);
    }

}
