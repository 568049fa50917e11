/*
 * Keeps whether equipment capacity can be extended, copied once from an InventoryCapacity when the
 * model is built.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Smithy
{
    // [日基004]
    // ② アイテム枠拡張ダイアログ
    // Belsavio.Pages.Smithy/SmithyEquipmentCapacityLackDialogModel
    public class SmithyEquipmentCapacityLackDialogModel
    {
        public SmithyEquipmentCapacityLackDialogModel(InventoryCapacity capacity)
        {
            // Read once from capacity, so a null capacity throws here.
            CanExtend = capacity.CanExtend;
        }

        /// <summary>
        /// 拡張可能かどうか
        /// </summary>
        public bool CanExtend { get; private set; }
    }
}
