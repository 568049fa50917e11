/*
 * Holds one material item record and lets the GeneratedCommon serialization layer read and write
 * it by field index. The static constructor registers a six-field schema with TypeRepository.
 * Get/Set and GetNumber/SetNumber reach the same properties through that schema's indexes, and the
 * number pair covers only the numeric fields. Order uses the stored order when there is one and
 * otherwise falls back to Id. The item type is fixed to Material.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ItemType is fixed, and GroupType is default(ConsumableGroupType) rather than a named group,
    /// unlike TreasureBoxMaster's Treasure.
    /// </summary>
    public class MaterialMaster : IItemMaster, IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        public ItemMasterType ItemType => ItemMasterType.Material;
        public ConsumableGroupType GroupType => default(ConsumableGroupType);
        /// <summary>
        /// An explicit order wins over Id: OrderInternal 5 with Id 42 gives 5, and OrderInternal
        /// null with Id 42 gives 42.
        /// </summary>
        public int Order => OrderInternal ?? Id;

        public int Id { get; set; }
        /// <summary>
        /// Null means no explicit order. Outside the assembly, code reads Order instead of this
        /// property.
        /// </summary>
        internal int? OrderInternal { get; set; }

        public ItemInfo Info { get; set; }
        public int Rarity { get; set; }
        public int Category { get; set; }
        public int DisplayGrade { get; set; }

        /// <summary>
        /// The registered factory calls this constructor, so every property stays at its default
        /// until it is assigned.
        /// </summary>
        public MaterialMaster() { }

        public MaterialMaster(int id, int? orderInternal, ItemInfo info, int rarity, int category, int displayGrade)
        {
            Id = id;
            OrderInternal = orderInternal;
            Info = info;
            Rarity = rarity;
            Category = category;
            DisplayGrade = displayGrade;
        }

        static MaterialMaster()
        {
            // Runs once, before the type is first used. Each RecordFieldInfo pairs a type and wire
            // name with the index used by the switches below, so reordering or adding a field
            // means updating all four accessors. The fourth argument is true exactly for the
            // fields that the number accessors handle.
            TypeRepository.Register(typeof(MaterialMaster),
                new ComplexTypeInfo(typeof(MaterialMaster), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"id", 0, true),
                    new RecordFieldInfo(typeof(int?), @"order", 1, true),
                    new RecordFieldInfo(typeof(ItemInfo), @"info", 2, false),
                    new RecordFieldInfo(typeof(int), @"rarity", 3, true),
                    new RecordFieldInfo(typeof(int), @"category", 4, true),
                    new RecordFieldInfo(typeof(int), @"display_grade", 5, true),
                }, -1508295273, () => new MaterialMaster()));
        }

        /// <summary>
        /// Returns the property at a schema index, boxed as object. Info comes back as the stored
        /// reference, and any index outside 0–5 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return OrderInternal;
                case 2:
                    return Info;
                case 3:
                    return Rarity;
                case 4:
                    return Category;
                case 5:
                    return DisplayGrade;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Index 2 (Info) is not numeric, so it falls to the default branch along with every
        /// unknown index and yields an empty Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return OrderInternal;
                case 3:
                    return Rarity;
                case 4:
                    return Category;
                case 5:
                    return DisplayGrade;
                default:
                    return new Number();
            }
        }

        /// <summary>
        /// Each unboxing cast needs value to hold exactly the field's type, so a boxed long or a
        /// null at an int index throws. Index 1 accepts null. Unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    OrderInternal = (int?)value;
                    break;
                case 2:
                    Info = (ItemInfo)value;
                    break;
                case 3:
                    Rarity = (int)value;
                    break;
                case 4:
                    Category = (int)value;
                    break;
                case 5:
                    DisplayGrade = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Mirrors Set for the numeric indexes. Index 2 and any unknown index leave the object
        /// unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    OrderInternal = (int?)value;
                    break;
                case 3:
                    Rarity = (int)value;
                    break;
                case 4:
                    Category = (int)value;
                    break;
                case 5:
                    DisplayGrade = (int)value;
                    break;
            }
        }

        /// <summary>
        /// This explicit implementation exposes Id as an Identity only through IIdentifiable. The
        /// public int Id is left as it is.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
    }
}
