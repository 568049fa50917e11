/*
 * Read-only row data for one mail destination: the user, its display name and whether the row may
 * be deleted.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	public class ReportMailAddressSelectionContentModel
	{
		public ReportMailAddressSelectionContentModel(IUser user, bool canDelete = true)
		{
			User = user;
			CanDelete = canDelete;
		}

		public IUser User { get; private set; }

		public string UserNameText
		{
			get
			{
				// The all-alliance pseudo-user shows a localized bracketed label instead of its
				// Name.
				return User.IsAnyUser ? I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionContent.AllAllianceMembersWithBrackets : User.Name;
			}
		}

		public bool CanDelete { get; private set; }
	}
}
