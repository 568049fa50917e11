/*
 * Holds one master record that links a valiant template, and optionally a skin template, to a set
 * of abilities, along with the condition and item required to grant them. A static constructor
 * registers its seven fields with TypeRepository. Generic record code can then create an instance
 * with the parameterless constructor and fill it by index through Set, or through SetNumber for
 * the numeric fields. After loading, SetRepository must be called with the MasterRepository before
 * ValiantTemplateMaster is read, and it passes that repository on to Abilities.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
	/// 兵種の特性
	/// </summary>
	public class ValiantCoreAbilityMaster : IAbilityRepository, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// マスターの参照
        /// </summary>
        protected MasterRepository _masters;


        #region IAbilityRepository
        /// <summary>
        /// The IAbilityRepository view exposes the repository stored by SetRepository and is null
        /// until that call.
        /// </summary>
        MasterRepository IAbilityRepository.MasterRepository => _masters;
        /// <summary>
        /// The dictionary is built from Abilities on first read and reused afterwards, so it
        /// reflects the array as it was at that moment.
        /// </summary>
        IndexedDictionary IAbilityRepository.Abilities => _abilities.IsNull ? (_abilities = new IndexedDictionary(Abilities)) : _abilities;
        #endregion


        public int Id { get; set; }

        public string Memo { get; set; }

        public int ValiantTemplateId { get; set; }

        public int? SkinTemplateId { get; set; }

        public AbilityIndexedValue[] Abilities { get; set; }

        /// <summary>
        /// 特性が付与されるのに必要な条件
        /// </summary>
        public string RequiredCondition { get; set; }

        /// <summary>
        /// 特性の付与の際に支払うアイテム
        /// </summary>
        public BuyableItemId RequiredItemId { get; set; }


        /// <summary>
        /// The default value is the unbuilt marker that the IAbilityRepository getter tests with
        /// IsNull.
        /// </summary>
        private IndexedDictionary _abilities = default(IndexedDictionary);


        /// <summary>
        /// The type registration uses this constructor as its factory before the fields are filled
        /// by index.
        /// </summary>
        public ValiantCoreAbilityMaster() { }

        /// <summary>
        /// Assigns the fields only; SetRepository must still be called before ValiantTemplateMaster
        /// or the ability dictionary can resolve references.
        /// </summary>
        public ValiantCoreAbilityMaster(int id, string memo, int valiantTemplateId, int? skinTemplateId, AbilityIndexedValue[] abilities, string requiredCondition, BuyableItemId requiredItemId)
        {
            Id = id;
            Memo = memo;
            ValiantTemplateId = valiantTemplateId;
            SkinTemplateId = skinTemplateId;
            Abilities = abilities;
            RequiredCondition = requiredCondition;
            RequiredItemId = requiredItemId;
        }

        static ValiantCoreAbilityMaster()
        {
            // Field order here fixes the indices used by Get, Set, GetNumber and SetNumber; the
            // true flags fall exactly on the three numeric fields (0, 2, 3) that GetNumber and
            // SetNumber handle.
            TypeRepository.Register(typeof(ValiantCoreAbilityMaster), new ComplexTypeInfo(typeof(ValiantCoreAbilityMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int),"id",0,true),
                new RecordFieldInfo(typeof(string),"memo",1,false),
                new RecordFieldInfo(typeof(int),"valiant_template_id",2,true),
                new RecordFieldInfo(typeof(int?),"skin_template_id",3,true),
                new RecordFieldInfo(typeof(AbilityIndexedValue[]),"abilities",4,false),
                new RecordFieldInfo(typeof(string),"required_condition",5,false),
                new RecordFieldInfo(typeof(BuyableItemId),"required_item_id",6,false),
            }
            , -609604460, () => new ValiantCoreAbilityMaster()));
        }

        /// <summary>
        /// Returns the field at a registered index as an object, so value types such as Id come
        /// back boxed; any index outside 0 to 6 gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Memo;
                case 2:
                    return ValiantTemplateId;
                case 3:
                    return SkinTemplateId;
                case 4:
                    return Abilities;
                case 5:
                    return RequiredCondition;
                case 6:
                    return RequiredItemId;
            }
            return null;
        }
        /// <summary>
        /// Only indices 0, 2 and 3 yield numbers; the string and array indices and unknown ones
        /// return default(Number). SkinTemplateId is int? and may be null.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 2:
                    return ValiantTemplateId;
                case 3:
                    return SkinTemplateId;
            }
            return default(Number);
        }


        /// <summary>
        /// An unboxing cast needs the exact registered type, so a boxed long passed for index 0
        /// throws InvalidCastException; unknown indices are silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Memo = (string)value;
                    break;
                case 2:
                    ValiantTemplateId = (int)value;
                    break;
                case 3:
                    SkinTemplateId = (int?)value;
                    break;
                case 4:
                    Abilities = (AbilityIndexedValue[])value;
                    break;
                case 5:
                    RequiredCondition = (string)value;
                    break;
                case 6:
                    RequiredItemId = (BuyableItemId)value;
                    break;
            }
        }

        /// <summary>
        /// Mirrors GetNumber: it writes only indices 0, 2 and 3 and ignores all others.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = value;
                    break;
                case 2:
                    ValiantTemplateId = value;
                    break;
                case 3:
                    SkinTemplateId = value;
                    break;
            }
        }

        #region IIdentifiable

        /// <summary>
        /// The identity is derived from the integer Id, so two records with the same Id share an
        /// identity.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        #endregion

        #region IDependent

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Stores the repository and forwards it to Abilities; a null Abilities array is skipped by
        /// the null-conditional call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Abilities?.SetRepository(repository);
        }
        #endregion


        /// <summary>
        /// Looks the template up on every read and throws NullReferenceException if SetRepository
        /// has not run, because _masters is still null.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(ValiantTemplateId);
    }
}
