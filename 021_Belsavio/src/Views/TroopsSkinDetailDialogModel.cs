/*
 * Holds the troop skin master shown by TroopsSkinDetailDialog, and both properties are set only
 * from inside this class.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Views
{
	public class TroopsSkinDetailDialogModel : DisposeOnDetachingBindableBase
	{
		public TroopsSkinDetailDialogModel(TroopsSkinMaster master)
		{
			this.Master = master;
        }
		public TroopsSkinMaster Master { get; private set; }
		public bool IsLocked { get; private set; }
	}
}
