/*
 * View model for a field boss summoning item that is available only where the cell's target area
 * type is among the areas flagged in the item's master.
 */
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio
{
	/// <summary>
	/// フィールドボス召喚アイテム内容のViewモデル
	/// </summary>
	public class ConsumableSummonFieldBossContentModel : ConsumableContentModel
	{
		private SummonableAreaType SummonableAreaType { get; }
		private SummonableAreaType? TargetAreaType { get; }

		public ConsumableSummonFieldBossContentModel(ConsumableModel model, SummonableAreaType? targetAreaType) :
			base(model)
		{
			this.SummonableAreaType = ((ConsumableValueMasterSummonFieldBoss)model.Master.ValueMaster).SummonableArea;
			this.TargetAreaType = targetAreaType;
		}

		public override bool IsAvailable
		{
			// Without a target area the item is unavailable. Otherwise the target is checked
			// against the master's summonable area flags.
			get { return TargetAreaType.HasValue && SummonableAreaTypeExtensions.HasFlag(SummonableAreaType, TargetAreaType.Value); }
		}
	}
}
