/*
 * Presentation state for one suite in the swap screen. IsSource and IsDestination can change after
 * construction and notify through SetProperty with cached event args. SlotId, IsEmpty, IsLocked
 * and Master are fixed in the constructor and have private setters.
 */
namespace Belsavio.Pages.Valiant
{
    using Belsavio.DataModels;
    using System.ComponentModel;

    using WelneLio.ComponentModel;

    /// <summary>
    /// バリアントのスワップ画面のコンテントのプレゼンテーションロジック
    /// </summary>
    public class ValiantEquipmentSuiteSwapContentModel : DisposeOnDetachingBindableBase
    {
        #region Field notify

        /// <summary>
        /// Cached args are reused for every notification. Their names must match the strings the
        /// swap content view switches on.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsSourceProperty = new PropertyChangedEventArgs("IsSource");
        private static readonly PropertyChangedEventArgs IsDestinationProperty = new PropertyChangedEventArgs("IsDestination");
        private NotifyRecord _value = new NotifyRecord();
        /// <summary>
        /// The notifying values live in one struct field so SetProperty can take them by ref; this
        /// only works because _value is a field, not a property.
        /// </summary>
        private struct NotifyRecord
        {
            public bool IsSource;
            public bool IsDestination;
        }

        #endregion

        public ValiantEquipmentSuiteSwapContentModel(int slotId, bool isEmpty, bool isLocked, EquipmentSuiteSymbolMaster master, bool isSource)
        {
            SlotId = slotId;
            IsEmpty = isEmpty;
            IsLocked = isLocked;
            Master = master;
            // Set through the property, so it goes through SetProperty. IsDestination is not set
            // here and starts false.
            IsSource = isSource;
        }

        #region Property

        /// <summary>
        /// ソース側かどうか
        /// </summary>
		public bool IsSource
        {
            get { return _value.IsSource; }
            set { SetProperty(ref _value.IsSource, value, IsSourceProperty); }
        }

        /// <summary>
        /// デスティネーション側かどうか
        /// </summary>
        public bool IsDestination
        {
            get { return _value.IsDestination; }
            set { SetProperty(ref _value.IsDestination, value, IsDestinationProperty); }
        }

        /// <summary>
        /// 装備セットID
        /// </summary>
		public int SlotId { get; private set; }

        /// <summary>
        /// 空かどうか
        /// </summary>
        public bool IsEmpty { get; private set; }

        /// <summary>
        /// ロック状態であるかどうか
        /// </summary>
        public bool IsLocked { get; private set; }

        /// <summary>
        /// シンボルマスタ
        /// </summary>
        public EquipmentSuiteSymbolMaster Master { get; private set; }
        #endregion
    }
}
