/*
 * Holds the treasure box that the confirmation panel shows. The box can be set only by the
 * constructor.
 */
using Belsavio.Models;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.TreasureBox
{
	public class TreasureBoxInventoryConfirmationContentModel
	{
		public TreasureBoxInventoryConfirmationContentModel(
			DataModels.TreasureBox box)
		{
			this.TreasureBox = box;
		}

		public DataModels.TreasureBox TreasureBox { get; private set; }
	}
}
