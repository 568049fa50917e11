/*
 * Describes one consumable item's master record (id, code, display info, group, rarity and two
 * optional flags), with positional accessors so a generic record layer can read and write each
 * field by index, either as an object or as a number. The static constructor registers the field
 * layout under indices 0–7, and the four accessor switches follow that same numbering. Match
 * filters the record by the type, parameter code and variation held in its Code. The repository
 * arrives through SetRepository and must be set before ValueMaster is read.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ConsumableMaster : IItemMaster, IRecordAccessor, IRecordNumberAccessor, IIdentifiable,
        GeneratedCommon.IDependent<MasterRepository>
    {
        /// <summary>
        /// Null until SetRepository runs, so reading ValueMaster earlier dereferences null and
        /// throws NullReferenceException.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// Single-type form: a given type becomes a one-element array, and null becomes a null
        /// array so the type is not checked.
        /// </summary>
        public bool Match(ConsumableType? type = null, ParameterCode? pCode = null, int? variation = null)
        {
            var types = type.HasValue ? new[] { type.Value } : null;

            return Match(types, pCode, variation);
        }

        /// <summary>
        /// Each non-null argument is a filter, all must hold, and null skips that check. Example:
        /// types {A, B}, pCode null, variation 2 accepts a record whose Code has type B and
        /// variation 2, whatever its parameter code.
        /// </summary>
        public bool Match(ConsumableType[] types = null, ParameterCode? pCode = null, int? variation = null)
        {
            var code = Code;

            if (types != null && !types.Contains(code.Type))
                return false;

            if (pCode != null && pCode != code.ParameterCode)
                return false;

            if (variation != null && variation != code.Variation)
                return false;

            return true;
        }

        internal MasterRepository Masters => _masters;

        public ItemMasterType ItemType => ItemMasterType.Consumable;

        /// <summary>
        /// The plain enum cast does no range check, so a GroupId with no named member still yields
        /// that raw value.
        /// </summary>
        public ConsumableGroupType GroupType => (ConsumableGroupType) GroupId;

        /// <summary>
        /// Looked up on every read through the injected repository, keyed by Code and Code's own
        /// Variation.
        /// </summary>
        public ConsumableValueMaster ValueMaster => _masters.GetConsumableValue(Code, Code.Variation);

        public bool IsVipOnly
        {
            get
            {
                // A missing is_vip_only value (null) counts as not VIP-only.
                return IsVipOnlyInternal ?? false;
            }
        }

        /// <summary>
        /// The sort key is simply the id, so these records order by Id.
        /// </summary>
        public long Order => Id;


        [DataKey]
        [ApiElement("id", ElementType.Integer, "ConsumableMaster ID")]
        public int Id { get; set; }

        [ApiElement("code", ElementType.Integer, "コード(int64)")]
        public ConsumableCode Code { get; set; }

        /// <summary>名称</summary>
        [ApiElement("J2C0")]
        public ItemInfo Info { get; set; }

        [ApiElement("J00K", ElementType.Integer, "ConsumableGroup ID")]
        public int GroupId { get; set; }

        [ApiElement("J2BZ", ElementType.Integer, "レアリティ")]
        public int Rarity { get; set; }

        [ApiElement("display_grade", ElementType.Integer, "表示優先度？(5段階)")]
        public int DisplayGrade { get; set; }

        [ApiElement("J2C1")]
        public bool? CanUseMultiple { get; set; }

        /// <summary>
        /// Kept nullable so the stored value can be absent; outside code reads the non-null
        /// IsVipOnly instead.
        /// </summary>
        [ApiElement("is_vip_only", ElementType.Boolean, "VIPのみ")]
        internal bool? IsVipOnlyInternal { get; set; }

        public ConsumableMaster()
        {
        }

        /// <summary>
        /// Sets every serialized field; _masters stays null until SetRepository is called.
        /// </summary>
        public ConsumableMaster(int id, ConsumableCode code, ItemInfo info, int groupId, int rarity, int displayGrade, 
            bool? canUseMultiple, bool? isVipOnlyInternal)
        {
            Id = id;
            Code = code;
            Info = info;
            GroupId = groupId;
            Rarity = rarity;
            DisplayGrade = displayGrade;
            CanUseMultiple = canUseMultiple;
            IsVipOnlyInternal = isVipOnlyInternal;
        }
        
        /// <summary>
        /// Builds a blank instance with the parameterless constructor and is passed to the type
        /// registration below.
        /// </summary>
        private static object Factory()
        {
            return new ConsumableMaster();
        }

        static ConsumableMaster()
        {
            // The field order here defines the indices used by Get, Set, GetNumber and SetNumber,
            // so adding or reordering a field means updating all four switches together.
            TypeRepository.Register(typeof(ConsumableMaster),
                new ComplexTypeInfo(typeof(ConsumableMaster), new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(ConsumableCode), "code", 1, true),
                    new RecordFieldInfo(typeof(ItemInfo), "info", 2, false),
                    new RecordFieldInfo(typeof(int), "group_id", 3, true),
                    new RecordFieldInfo(typeof(int), "rarity", 4, true),
                    new RecordFieldInfo(typeof(int), "display_grade", 5, true),
                    new RecordFieldInfo(typeof(bool?), "can_use_multiple", 6, true),
                    new RecordFieldInfo(typeof(bool?), "is_vip_only", 7, true),
                }, -26331760, Factory, null));
        }

        #region Implement GeneratedCommon.Reflection.IRecordAccessor

        /// <summary>
        /// Any index outside 0–7 returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Code;
                case 2:
                    return Info;
                case 3:
                    return GroupId;
                case 4:
                    return Rarity;
                case 5:
                    return DisplayGrade;
                case 6:
                    return CanUseMultiple;
                case 7:
                    return IsVipOnlyInternal;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Info (index 2) has no numeric form, so it falls to the default along with unknown
        /// indices. Code is exposed through its long conversion.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return (long) Code;
                case 3:
                    return GroupId;
                case 4:
                    return Rarity;
                case 5:
                    return DisplayGrade;
                case 6:
                    return CanUseMultiple;
                case 7:
                    return IsVipOnlyInternal;
                default:
                    return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// Each cast unboxes, so value must already have the field's exact type; for example, a
        /// boxed long passed for index 0 throws InvalidCastException. Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int) value;
                    break;
                case 1:
                    Code = (ConsumableCode) value;
                    break;
                case 2:
                    Info = (ItemInfo) value;
                    break;
                case 3:
                    GroupId = (int) value;
                    break;
                case 4:
                    Rarity = (int) value;
                    break;
                case 5:
                    DisplayGrade = (int) value;
                    break;
                case 6:
                    CanUseMultiple = (bool?) value;
                    break;
                case 7:
                    IsVipOnlyInternal = (bool?) value;
                    break;
            }
        }

        /// <summary>
        /// Code is converted to long first and then to ConsumableCode, mirroring GetNumber. Index 2
        /// and unknown indices leave the record unchanged.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int) value;
                    break;
                case 1:
                    Code = (ConsumableCode) (long) value;
                    break;
                case 3:
                    GroupId = (int) value;
                    break;
                case 4:
                    Rarity = (int) value;
                    break;
                case 5:
                    DisplayGrade = (int) value;
                    break;
                case 6:
                    CanUseMultiple = (bool?) value;
                    break;
                case 7:
                    IsVipOnlyInternal = (bool?) value;
                    break;
            }
        }
        #endregion

        
        Identity IIdentifiable.Id => Id.ToIdentity();
        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Stores the repository that Masters, MasterRepository and ValueMaster read, so replacing
        /// it later redirects ValueMaster lookups.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
