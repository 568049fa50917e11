/*
 * Extension helpers that fetch holders for single parameter entries, matching by ParameterCode
 * either in a points inventory or inside an item's recoverable value set. The named shortcuts only
 * fix which code is passed to the generic lookup.
 */
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class CurrentNotifyItemChangedExtensions
    {
        public static InventoryItemHolder<ParameterIndexedValue> GetItemHolder(this INotifyItemChangedInventory<ParameterIndexedValue> i, ParameterCode code)
        {
            return i.GetItemHolder(x => x.Code == code);
        }

        public static InventoryItemHolder<ParameterIndexedValue> ChargeCoinHolder(this INotifyItemChangedInventory<ParameterIndexedValue> i)
        {
            return GetItemHolder(i, ParameterCode.ChargeCoin);
        }

        public static InventoryItemHolder<ParameterIndexedValue> LoyaltyPointHolder(this INotifyItemChangedInventory<ParameterIndexedValue> i)
        {
            return GetItemHolder(i, ParameterCode.Loyalty);
        }

        public static InventoryItemHolder<RecoverableValue> GetItemHolder(this INotifyItemChangedItem<RecoverableValueSet> i, ParameterCode code)
        {
            // The lambda reads i.Item each time it runs, so it follows whatever set the item
            // currently holds. First throws InvalidOperationException if no entry has the code.
            return i.GetItemHolder(() => i.Item.Items.First(x => x.Code == code));
        }

        public static InventoryItemHolder<ParameterIndexedValue> CommonMedalHolder(this INotifyItemChangedInventory<ParameterIndexedValue> i)
        {
            return GetItemHolder(i, ParameterCode.CommonMedal);
        }

        public static InventoryItemHolder<ParameterIndexedValue> RareMedalHolder(this INotifyItemChangedInventory<ParameterIndexedValue> i)
        {
            return GetItemHolder(i, ParameterCode.RareMedal);
        }
    }
}
