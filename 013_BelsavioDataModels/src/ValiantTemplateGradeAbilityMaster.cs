/*
 * Master record listing the abilities a valiant template gains at one grade, with an optional
 * condition string. As an ability source it is keyed by template grade and has no friendship level
 * requirement. Its identity packs the grade and template id into a single number. SetRepository
 * stores the repository used to look up the template and forwards it to the abilities.
 */
using System.Collections.Generic;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ValiantTemplateGradeAbilityMaster : IValiantCoreAbilitySource, IRecordAccessor, IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Assigned in SetRepository; ValiantTemplateMaster reads it through the MasterRepository
        /// property.
        /// </summary>
        protected MasterRepository _masters;

        public static WelneLio.Inventories.Identity ToIdentity(int grade, int valiantTemplateId)
        {
            // The low 4 bits hold the grade and the higher bits hold the template id shifted left
            // by 4. For example, grade 3 with template 7 gives 112 plus 3, which is 115. Grade
            // must stay within 0–15 for the two parts not to overlap, and the shift drops the
            // template id's top 4 bits.
            return (15 & grade | valiantTemplateId << 4 & ~15).ToIdentity();
        }

        MasterRepository MasterRepository => _masters;

        /// <summary>
        /// The source's abilities are this record's array, exposed without copying.
        /// </summary>
        IEnumerable<AbilityIndexedValue> IValiantCoreAbilitySource.Abilities => this.Abilities;
        /// <summary>
        /// Grade-based entries carry no friendship level requirement.
        /// </summary>
        int? IValiantCoreAbilitySource.RequiredFriendshipPointLevelLevel => null;
        /// <summary>
        /// The required template grade reported to the source is this record's own Grade.
        /// </summary>
        int? IValiantCoreAbilitySource.RequiredTemplateGrade => this.Grade;

        public int Grade { get; set; }
        public int ValiantTemplateId { get; set; }
        public AbilityIndexedValue[] Abilities { get; set; }
        public string RequiredCondition { get; set; }

        public ValiantTemplateGradeAbilityMaster() { }

        public ValiantTemplateGradeAbilityMaster(int grade, int valiantTemplateId, AbilityIndexedValue[] abilities, string requiredCondition)
        {
            this.Grade = grade;
            this.ValiantTemplateId = valiantTemplateId;
            this.Abilities = abilities;
            this.RequiredCondition = requiredCondition;
        }

        static ValiantTemplateGradeAbilityMaster()
        {
            // Grade and template id are the fields flagged true, matching the cases handled by
            // GetNumber and SetNumber.
            TypeRepository.Register(typeof(ValiantTemplateGradeAbilityMaster), new ComplexTypeInfo(typeof(ValiantTemplateGradeAbilityMaster), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "grade", 0, true),
                new RecordFieldInfo(typeof(int), "valiant_template_id", 1, true),
                new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2, false),
                new RecordFieldInfo(typeof(string), "required_condition", 3, false),
            }, typeGuid: 553332200, accessor: () => new ValiantTemplateGradeAbilityMaster(), recordAccessor: null));
        }
        /// <summary>
        /// Value-type fields are returned boxed; an unknown index gives null.
        /// </summary>
        object IRecordAccessor.Get(int index) { switch (index) {
            case 0: return this.Grade;
            case 1: return this.ValiantTemplateId;
            case 2: return this.Abilities;
            case 3: return this.RequiredCondition;
            default: return null;/*<ここには通常来ない>*/
        } }
        Number IRecordNumberAccessor.GetNumber(int index) { switch (index) {
            case 0: return (Number)this.Grade;
            case 1: return (Number)this.ValiantTemplateId;
        } return default(Number); }
        /// <summary>
        /// Indexes 0 and 1 unbox to int, so a null value throws NullReferenceException; indexes 2
        /// and 3 accept null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) { switch (index) {
            case 0: this.Grade = (int)value; break;
            case 1: this.ValiantTemplateId = (int)value; break;
            case 2: this.Abilities = (AbilityIndexedValue[])value; break;
            case 3: this.RequiredCondition = (string)value; break;
        } }
        void IRecordNumberAccessor.SetNumber(int index, Number value) { switch (index) {
            case 0: this.Grade = (int)value; break;
            case 1: this.ValiantTemplateId = (int)value; break;
        } }
        /// <summary>
        /// Uses the same packing as the static ToIdentity, so changing Grade or ValiantTemplateId
        /// changes the identity.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id => ValiantTemplateGradeAbilityMaster.ToIdentity(Grade, ValiantTemplateId);
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Abilities receive the repository only when the array is non-null.
            if (Abilities != null) Abilities.SetRepository(repository);
        }

        /// <summary>
        /// Looks up the template by ValiantTemplateId through the repository stored by
        /// SetRepository.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(this.ValiantTemplateId);
    }
}
