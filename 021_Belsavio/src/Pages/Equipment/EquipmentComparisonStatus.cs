/*
 * Holds a fixed pair for a status shown on the equipment comparison screen: its ComparisonType and
 * whether it is the base side, both set once in the constructor.
 */
namespace Belsavio.Pages.Equipment
{
    /// <summary>
    /// 装備比較画面で表示している装備のステータスを表します。
    /// </summary>
    public class EquipmentComparisonStatus
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="type">比較対象である事がわかる為、どのステータス上でどう比較されるのかどうか</param>
        /// <param name="isBase">比較元かどうか</param>
        public EquipmentComparisonStatus(ComparisonType type, bool isBase)
        {
            this.Type = type;
            this.IsBase = isBase;
        }

        public ComparisonType Type { get; private set; }
        public bool IsBase { get; private set; }

    }
}
