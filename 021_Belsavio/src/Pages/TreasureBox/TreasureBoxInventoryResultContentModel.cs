/*
 * Wraps one reward as the model for a single row in the result list. The reward is set only by the
 * constructor.
 */
namespace Belsavio.Pages.TreasureBox
{
	public class TreasureBoxInventoryResultContentModel
	{
		public TreasureBoxInventoryResultContentModel(Belsavio.DataModels.RewardPlan reward)
		{
			this.Reward = reward;
		}

		/// <summary>
		/// 表示する報酬
		/// </summary>
		public Belsavio.DataModels.RewardPlan Reward { get; private set; }
	}
}
