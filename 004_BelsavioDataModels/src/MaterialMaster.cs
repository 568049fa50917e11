/*
 * Describes a crafting material as an item master record: id, optional sort order, display info,
 * rarity, category and display grade. It reports itself as a material with no consumable group. It
 * registers its field layout so generic code can create instances and move fields by index. Unlike
 * the equipment records, it holds no repository and needs no SetRepository call.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class MaterialMaster
        : IItemMaster, IRecordAccessor, IIdentifiable
    {
        public ItemMasterType ItemType => ItemMasterType.Material;

        /// <summary>
        /// Fixed at Invalid, so no material falls into any consumable group.
        /// </summary>
        public ConsumableGroupType GroupType => ConsumableGroupType.Invalid;

        /// <summary>
        /// Falls back to Id when no order is stored: Id 42 with null order sorts as 42, while order
        /// 5 sorts as 5 whatever the Id.
        /// </summary>
        public int Order => this.OrderInternal ?? this.Id;

        public int Id { get; set; }

        /// <summary>
        /// Stored under the record field name "order"; outside this assembly only the resolved
        /// Order is visible.
        /// </summary>
        internal int? OrderInternal { get; set; }

        public ItemInfo Info { get; set; }

        public int Rarity { get; set; }

        public int Category { get; set; }

        public int DisplayGrade { get; set; }

        public MaterialMaster()
        {
        }

        public MaterialMaster(int id, int? orderInternal, ItemInfo info, int rarity, int category, int displayGrade)
        {
            Id = id;
            OrderInternal = orderInternal;
            // Info goes through DeepClone; null stays null.
            if (info != null)
                Info = info.DeepClone();
            Rarity = rarity;
            Category = category;
            DisplayGrade = displayGrade;
        }

        /// <summary>
        /// Goes through the full constructor, so Info is cloned the same way.
        /// </summary>
        public MaterialMaster(MaterialMaster x)
            : this(x.Id, x.OrderInternal, x.Info, x.Rarity, x.Category, x.DisplayGrade)
        {
        }

        static MaterialMaster()
        {
            // Indices must match the cases in Get and Set.
            TypeRepository.Register(typeof(MaterialMaster), new ComplexTypeInfo(typeof(MaterialMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int?), "order", 1),
                new RecordFieldInfo(typeof(ItemInfo), "info", 2),
                new RecordFieldInfo(typeof(int), "rarity", 3),
                new RecordFieldInfo(typeof(int), "category", 4),
                new RecordFieldInfo(typeof(int), "display_grade", 5),
            }, -160897815, New, null));
        }

        private static MaterialMaster New() => new MaterialMaster();

        /// <summary>
        /// An index outside 0 to 5 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return OrderInternal;
                case 2: return Info;
                case 3: return Rarity;
                case 4: return Category;
                case 5: return DisplayGrade;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored; null for an int field throws NullReferenceException on
        /// unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: OrderInternal = (int?)value; break;
                case 2: Info = (ItemInfo)value; break;
                case 3: Rarity = (int)value; break;
                case 4: Category = (int)value; break;
                case 5: DisplayGrade = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)Id;
    }
}
