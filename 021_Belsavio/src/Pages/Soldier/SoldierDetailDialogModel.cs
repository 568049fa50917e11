using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Soldier
{
	/// <summary>
	/// Model of the detail dialog of one unit type, opened from its row of the troop list.
	/// </summary>
	public class SoldierDetailDialogModel
	{
		public SoldierDetailDialogModel(SoldierCreation creation, SoldierModel model)
		{
			Creation = creation;
			Model = model;
		}

		public SoldierCreation Creation { get; private set; }

		public SoldierModel Model { get; private set; }

		public SoldierMaster Master
		{
			get { return Creation.Master; }
		}
	}
}
