/*
 * Wraps one help group master for binding and exposes the master itself and its title; both are
 * read through the field set in the constructor.
 */
using GeneratedCommon.Data;

namespace Belsavio.Pages.Help
{
	public class HelpGroupContentModel : BindableBase
	{
		#region Fields
		private DataModels.HelpGroupMaster _master;
		#endregion Fields

		#region Constructors

		public HelpGroupContentModel(DataModels.HelpGroupMaster master)
		{
			_master = master;
		}

		#endregion Constructors

		#region Properties
		public DataModels.HelpGroupMaster GroupMaster { get { return _master; } }

		public string Title { get { return _master.Title; } }
		#endregion Properties
	}
}
