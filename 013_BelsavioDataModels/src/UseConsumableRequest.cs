/*
 * A request to use a consumable, carrying its use type, a chosen option and an optional quantity.
 * The static constructor registers a three-field layout. Get and Set use all three indexes, while
 * the number accessors skip the option at index 1.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class UseConsumableRequest : IShowingIndicatorRequest, IRecordAccessor, IRecordNumberAccessor
    {
        //コンシューマについている効果のいずれか
        public ItemUseType ItemUseType { get; set; }

        //コンシューマを使用するときに選択できるオプション
        public ItemUseOption ItemUseOption { get; set; }

        //個数
        public int? Quantity { get; set; }

        //ローディング表示が不要な場合にtrueを指定する
        public bool IsSuppressIndicator { get; set; } = false;

        public UseConsumableRequest()
        {
        }

        public UseConsumableRequest(ItemUseType itemUseType, ItemUseOption itemUseOption, int? quantity)
        {
            ItemUseType = itemUseType;
            ItemUseOption = itemUseOption;
            // Quantity may be null.
            Quantity = quantity;
        }

        static UseConsumableRequest()
        {
            // Indexes 0 to 2 here must match the switches below.
            TypeRepository.Register(typeof(UseConsumableRequest), new ComplexTypeInfo(typeof(UseConsumableRequest), new[]
            {
                new RecordFieldInfo(typeof(ItemUseType), "item_use_type", 0, true),
                new RecordFieldInfo(typeof(ItemUseOption), "item_use_option", 1, false),
                new RecordFieldInfo(typeof(int?), "quantity", 2, true),
            }, -1587639446, () => new UseConsumableRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ItemUseType;
                case 1: return ItemUseOption;
                case 2: return Quantity;
                // An unknown index returns null; a null Quantity also boxes to null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // ItemUseOption at index 1 has no numeric form and falls to the default Number. The
            // use type goes through int before conversion.
            switch (index)
            {
                case 0: return (Number)(int)ItemUseType;
                case 2: return (Number)Quantity;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Values must be boxed as the property types or the casts throw; (int?) turns a null
            // into an empty Quantity.
            switch (index)
            {
                case 0: ItemUseType = (ItemUseType)value; break;
                case 1: ItemUseOption = (ItemUseOption)value; break;
                case 2: Quantity = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Index 1 is ignored here; the option can only be set through IRecordAccessor.Set.
            switch (index)
            {
                case 0: ItemUseType = (ItemUseType)(int)value; break;
                case 2: Quantity = (int?)value; break;
            }
        }
    }
}
