namespace Belsavio.Pages.Equipment
{
    /// <summary>
    /// The values are grouped by range. Ordinary screen states count up from 0, empty-slot editing
    /// starts at 101, and summary views start at 201. Code may depend on these ranges, so new
    /// members must keep their numbers within the intended block.
    /// </summary>
    enum EquipmentVisualState
    {
        /// <summary>
        /// 閉じた状態
        /// </summary>
        Close = 0,

        /// <summary>
        /// 装備スロットから装備として編集を行う
        /// スロットの中に編集可能な装備が一つも存在しない場合は、すぐに「CheckInventoryEmpty」に遷移されます。
        /// </summary>
        EquipmentSelection,

        /// <summary>
        /// 装備スロットから装備の詳細を表示
        /// </summary>
        EquipmentDetail,

        /// <summary>
        /// 装備スロットから装備の比較を表示
        /// </summary>
        EquipmentComparison,

	    /// <summary>
        /// 所持装備メニューから表示
        /// </summary>
        EquipmentInventory,

        /// <summary>
        /// 指定したタイプの装備を装備スロットから装備として選択する
        /// </summary>
        EquipmentFilteredSelection,

        /// <summary>
        /// This follows EquipmentFilteredSelection, so it takes the value 5 + 1 = 6.
        /// </summary>
        EquipmentFilteredInventory,

        /// <summary>
        /// 空きスロットから編集を行う
        /// </summary>
        EquipmentSelectionFromEmptySlot = 101,

        /// <summary>
        /// 空きスロットから装備の概要を表示する
        /// </summary>
        EquipmentDetailFromEmptySlot = 201,

        /// <summary>
        /// 装備スロットから装備の概要を表示する
        /// </summary>
        EquipmentDetailFromSlot,

        /// <summary>
        /// 所持装備一覧から装備の概要を表示する
        /// </summary>
        EquipmentDetailFromInventory,

        /// <summary>
        /// 除装備できないことを表すために、
        /// 装備欄から装備の概要を表示する
        /// </summary>
        EquipedEquipmentDetail,
    }
}
