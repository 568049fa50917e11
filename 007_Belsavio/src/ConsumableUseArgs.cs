using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio
{
	/// <summary>
	/// Immutable argument carrying the chosen item, its use type and whether the maximum count is
	/// used.
	/// </summary>
	public class ConsumableUseArgs
	{
		/// <summary>
		/// 選択したItem
		/// </summary>
		public ConsumableModel Item { get; }

		/// <summary>
		/// 選択用途
		/// </summary>
		public ItemUseType UseType { get; }

		/// <summary>
		/// 最大数使用するか
		/// </summary>
		public bool IsMaxUse { get; }

		/// <summary>
		/// 新しいインスタンスを構築します。
		/// </summary>
		public ConsumableUseArgs(ConsumableModel item, ItemUseType useType, bool isMaxUse = false)
		{
			Item = item;
			UseType = useType;
			IsMaxUse = isMaxUse;
		}
	}
}
