/*
 * Presentation state for one symbol choice: either a slot number or a symbol master, plus empty
 * and selected flags. All of it is fixed when the model is built.
 */
namespace Belsavio.Pages.Valiant
{
    using Belsavio.DataModels;

    using WelneLio.ComponentModel;

    /// <summary>
    /// バリアントの装備セットシンボル画面のコンテントのプレゼンテーションロジック
    /// </summary>
    public class ValiantEquipmentSuiteSymbolContentModel : DisposeOnDetachingBindableBase
    {

        #region コンストラクタ

        /// <summary>
        /// The slot constructor leaves Master null, and the master constructor leaves SlotId null,
        /// which the view checks with HasValue.
        /// </summary>
        public ValiantEquipmentSuiteSymbolContentModel(int slotId, bool isEmpty, bool isSelected)
        {
            SlotId = slotId;
            IsEmpty = isEmpty;
            IsSelected = isSelected;
        }

        public ValiantEquipmentSuiteSymbolContentModel(EquipmentSuiteSymbolMaster master, bool isEmpty, bool isSelected)
        {
            Master = master;
            IsEmpty = isEmpty;
            IsSelected = isSelected;
        }

        #endregion

        #region Property

        /// <summary>
        /// 装備スロット番号
        /// Masterが設定されている時はnull
        /// </summary>
        public int? SlotId { get; private set; }

        /// <summary>
        /// シンボルマスタ
        /// SlotIdが設定されている時はnull
        /// </summary>
        public EquipmentSuiteSymbolMaster Master { get; private set; }

        /// <summary>
        /// 装備セットシンボルが空かどうか
        /// </summary>
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// 装備セットシンボルが選択状態かどうか
        /// </summary>
        public bool IsSelected { get; private set; }
        #endregion
    }
}
